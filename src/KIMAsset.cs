/*
 * Drives one item cell made of an image, a label and an input field; ActualizePlayerName copies
 * the typed text to PlayerName, and SetPlayerText shows it in the label.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class KIMAsset : MonoBehaviour
{
    public Image image;
    public TextMeshProUGUI nameT;
    public TMP_InputField inputField;

    public string PlayerName;

    public void SetAsset(Sprite sprite , string text)
    {
        image.sprite = sprite;
        nameT.text = text;
    }

    /// <summary>
    /// Image-only variant; the label is cleared so earlier text does not remain.
    /// </summary>
    public void SetAsset(Sprite sprite)
    {
        nameT.text = "";
        image.sprite = sprite;
    }

    public void DisplayInputField(bool value)
    {
        inputField.gameObject.SetActive(value);
    }

    public void SetActive(bool value)
    {
        if(value != gameObject.activeSelf)
        {
            gameObject.SetActive(value);
        }
    }

    public void SetPlayerText()
    {
        nameT.text = PlayerName;
    }

    public void ActualizePlayerName()
    {
        PlayerName = inputField.text;
    }
}
