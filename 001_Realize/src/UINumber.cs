using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A number shown in the UI's number font (here its Text).
/// </summary>
public class UINumber : MonoBehaviour
{
    [SerializeField]
    private Text numberText;

    public void SetNumber(int number)
    {
        numberText.text = number.ToString();
    }
}
