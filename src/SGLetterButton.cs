/*
 * Toggle button for one letter whose ID is a character code, shown as that character, reporting
 * selection changes to SCController.
 */
using UnityEngine;
using TMPro;

public class SGLetterButton : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI text;
    [SerializeField] GameObject checkMark;
    int letterID;
    bool selected;

    public void Initialization(int letterID)
    {
        text.text = ((char)letterID).ToString();
        this.letterID = letterID;
        selected = false;
        checkMark.SetActive(false);
    }

    public void Click()
    {
        if (selected)
        {
            selected = false;
            SCController.instance.RemoveSelectionLetter(letterID);
        }
        else if (SCController.instance.currentSelectedLetters < 2)
        {
            // Marked as soon as fewer than two are selected; AddSelectionLetter is called without
            // checking any result.
            selected = true;
            SCController.instance.AddSelectionLetter(letterID);
        }
        checkMark.SetActive(selected);
    }
}
