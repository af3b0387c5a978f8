/*
 * A toggle button for one family in the pairs game. It labels itself from the family answer list
 * and tells the pairs controller when the family is selected or unselected.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PairFamillySelectionButton : MonoBehaviour
{

    public int famillyIndex;
    public bool selected = false;

    [SerializeField] private GameObject checkMark;
    [SerializeField] private TextMeshProUGUI text;

    public void Initialize(int famillyIndex)
    {
        this.famillyIndex = famillyIndex;
        // Reinitializing clears any previous selection and shows the button again.
        selected = false;
        checkMark.SetActive(false);
        gameObject.SetActive(true);
        text.text = QuestionDataBase.Instance.ReponseFamille[famillyIndex];
    }

    // ###### Button Events ######

    public void Select()
    {
        selected = !selected;
        checkMark.SetActive(selected);
        if(selected)
        {
            PairsGameController.Instance.SelectFamilly(famillyIndex);
        }
        else
        {
            PairsGameController.Instance.UnselectFamilly(famillyIndex);
        }
    }

    public void DisableButton()
    {
        gameObject.SetActive(false);
    }
}
