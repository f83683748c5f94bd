using UnityEngine;

/// <summary>
/// A MonoBehaviour of which one instance serves the whole game: Instance returns the registered one,
/// else finds one in the scene, else creates a GameObject carrying it.
/// </summary>
public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    protected SingletonMonoBehaviour() { }

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }

    public static bool ExistsInstance()
    {
        return instance != null || FindObjectOfType<T>() != null;
    }

    protected virtual void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
        }
    }
}
