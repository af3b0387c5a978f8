/*
 * One sorting bin in a sorting mini-game: Initialize sets its title and expected answer from
 * SCController's current game type, AddObject and CancelObj keep a list of dropped objects
 * mirrored in the slot icons, and VerifyAnswers checks every held object against the expected
 * answer. While SCController has a selection, hovering makes this bin the selected inventory and
 * highlights it, and leaving clears that.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class SGinventory : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Objects in the order they were added; the object at index i is shown in slots[i].
    /// </summary>
    List<object> content = new List<object> { };

    [SerializeField] SGinventorySlot[] slots;
    [SerializeField] int goodAnswer;
    [SerializeField] TextMeshProUGUI titleT;

    [SerializeField] Image backI;
    /// <summary>
    /// Index 0 is the normal background, index 1 the highlight.
    /// </summary>
    [SerializeField] Color[] backColors = new Color[2];

    public void Initialize(int goodAnswer)
    {
        backI.color = backColors[0];
        content.Clear();
        // goodAnswer means a size class from 0 to 2 for Size, a character code for Letter, and an
        // index into ReponseFamille for Familly.
        switch (SCController.instance.currentGame)
        {
            case SCController.GameType.Size:
                switch (goodAnswer)
                {
                    case 0:
                        titleT.text = "Plus petit qu'un micro-onde.";
                        break;
                    case 1:
                        titleT.text = "Taille comparable à un micro-onde.";
                        break;
                    case 2:
                        titleT.text = "Plus grand qu'un micro-onde.";
                        break;
                }
                break;

            case SCController.GameType.Letter:
                titleT.text = "Nom commençant par " + ((char)goodAnswer).ToString();
                break;

            case SCController.GameType.Familly:
                titleT.text = QuestionDataBase.Instance.ReponseFamille[goodAnswer];
                break;
        }

        this.goodAnswer = goodAnswer;

        foreach (SGinventorySlot slot in slots)
        {
            slot.EmptySlot();
        }
    }

    public void AddObject(object obj)
    {
        // The next free slot is the one at the current count, e.g. with two objects held the third
        // goes into slots[2].
        slots[content.Count].AddContent(obj);

        Debug.Log((obj as InteractableObject).TailleID == goodAnswer);

        content.Add(obj);
    }

    public void CancelObj(object obj)
    {
        // After removal the remaining objects are redrawn shifted down: removing the first of
        // three puts the old second and third into slots 0 and 1 and empties the rest.
        content.Remove(obj);
        SCController.instance.InventoryCancelObject(obj);

        for (int i = 0; i < slots.Length; i++)
        {
            if (i < content.Count)
            {
                slots[i].AddContent(content[i]);
            }
            else
            {
                slots[i].EmptySlot();
            }
        }
    }

    /// <summary>
    /// A bin with no objects passes, since nothing can fail the check.
    /// </summary>
    public bool VerifyAnswers()
    {
        switch (SCController.instance.currentGame)
        {
            case SCController.GameType.Size:
                foreach (var obj in content)
                {
                    if (!((obj as InteractableObject).TailleID == goodAnswer))
                    {
                        return false;
                    }
                }
                break;

            case SCController.GameType.Letter:
                foreach (var obj in content)
                {
                    // Compares the uppercased first letter of the name with the character code,
                    // e.g. a name starting with 'p' gives 'P' and matches a goodAnswer of 'P'.
                    if (!(char.ToUpper((obj as InteractableObject).Name[0]) == goodAnswer))
                    {
                        return false;
                    }
                }
                break;

            case SCController.GameType.Familly:
                foreach (var obj in content)
                {
                    if (!((obj as InteractableObject).FamilleID == goodAnswer))
                    {
                        return false;
                    }
                }
                break;
        }

        return true;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Only reacts while SCController has a selection, so plain hovering never changes the
        // selected inventory.
        if (SCController.instance.Selected)
        {
            SCController.instance.SelectedInventory = this;
            SetHighlight(true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (SCController.instance.Selected)
        {
            SCController.instance.SelectedInventory = null;
            SetHighlight(false);
        }
    }

    public void SetHighlight(bool value)
    {
        backI.color = backColors[value ? 1 : 0];
    }
}
