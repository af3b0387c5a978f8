/*
 * Shows one object's sprite in a bin slot and remembers the object, so CancelObject can ask the
 * owning inventory to remove it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SGinventorySlot : MonoBehaviour
{
    [SerializeField] Image icon;
    protected object content;
    public object Content => content;
    public SGinventory inventory;

    public void AddContent(object content)
    {
        this.content = content;
        AttributeSlot(content);
    }

    public void EmptySlot()
    {
        // Only the icon is hidden; content still references the previous object.
        icon.gameObject.SetActive(false);
    }

    public void AttributeSlot(object obj)
    {
        icon.gameObject.SetActive(true);
        // Assumes the content is an InteractableObject, whose Image becomes the icon.
        icon.sprite = (obj as InteractableObject).Image;
    }

    public void CancelObject()
    {
        inventory.CancelObj(Content);
    }
}
