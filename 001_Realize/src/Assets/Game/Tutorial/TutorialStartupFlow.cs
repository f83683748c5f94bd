using UnityEngine;

namespace Assets.Game.Tutorial
{
    /// <summary>
    /// The first-run tutorial. Exists only while the tutorial runs (Instance is null otherwise); its guard blocks touches
    /// outside the UI that the tutorial's behaviour tree points at.
    /// </summary>
    public class TutorialStartupFlow : MonoBehaviour
    {
        public static TutorialStartupFlow Instance { get; private set; }

        [SerializeField]
        private GameObject guard = null;

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            if (Instance == this) Instance = null;
        }

        public void EnableGuard()
        {
            guard.SetActive(true);
        }

        public void DisableGuard()
        {
            guard.SetActive(false);
        }

        public RectTransform GetTargetUiObject(string name)
        {
            var obj = GameObject.Find(name);
            return obj != null ? obj.GetComponent<RectTransform>() : null;
        }

        /// <summary>Ends the tutorial.</summary>
        public void KillMe()
        {
            Debug.Log("Tutorial ended");
            Destroy(gameObject);
        }
    }
}
