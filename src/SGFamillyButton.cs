/*
 * Toggle button for one family answer, labelled from QuestionDataBase.ReponseFamille and reporting
 * selection changes to SCController.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SGFamillyButton : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI text;
    [SerializeField] GameObject checkMark;
    int buttonID;
    bool selected;

    public void Initialization(int ID)
    {
        text.text = QuestionDataBase.Instance.ReponseFamille[ID];
        buttonID = ID;
        selected = false;
        checkMark.SetActive(false);
    }

    public void Click()
    {
        if (selected)
        {
            selected = false;
            SCController.instance.RemoveSelection(buttonID);
        }
        else if (SCController.instance.currentSelectedLetters < 2)
        {
            // A new selection is tried only while fewer than two are selected and is marked only
            // if SCController accepts it; deselecting is always allowed.
            if (SCController.instance.AddSelection(buttonID))
                selected = true;
        }
        checkMark.SetActive(selected);
    }
}
