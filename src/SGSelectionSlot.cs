/*
 * Inventory slot that hands itself to SCController as the selected object when pressed, and can
 * restore its icon or play its object's audio.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SGSelectionSlot : SGinventorySlot, IPointerDownHandler
{
    public void ResetIcon()
    {
        AttributeSlot(content);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        SCController.instance.SelectObject(this);
    }

    public void PlaySound()
    {
        SCController.instance.PlaySound((content as InteractableObject).Audio);
    }
}
