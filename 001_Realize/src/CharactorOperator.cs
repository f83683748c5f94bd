using UnityEngine;

/// <summary>
/// The 3D character shown on a menu screen and the camera that looks at it.
/// </summary>
public class CharactorOperator : SingletonMonoBehaviour<CharactorOperator>
{
    public enum ePlayerType
    {
        PlayerSpear,
    }

    [SerializeField]
    private Camera charaCamera = null;

    private GameObject character;

    /// <summary>Removes the character shown before and turns the camera on.</summary>
    public void Setup()
    {
        if (character != null) Destroy(character);
        character = null;
        charaCamera.gameObject.SetActive(true);
    }

    public void CreateCharacter(string modelName, string objName, ePlayerType type)
    {
        if (character != null) Destroy(character);
        character = Instantiate(Resources.Load<GameObject>(modelName));
        character.name = objName;
        character.transform.SetParent(transform);
    }

    public void SetupCameraPos(Vector3 pos)
    {
        charaCamera.transform.position = pos;
    }

    public void SetupCameraViewPortRect(Rect rect)
    {
        charaCamera.rect = rect;
    }

    public void SetupCharacterPos(Vector3 pos)
    {
        character.transform.position = pos;
    }

    public void SetupCharacterRot(Vector3 rot)
    {
        character.transform.eulerAngles = rot;
    }

    public void SetupCharacterScale(Vector3 scale)
    {
        character.transform.localScale = scale;
    }
}
