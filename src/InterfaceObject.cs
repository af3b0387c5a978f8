/*
 * Records the UI element under the pointer in InterfaceManager.MouseOver. Leaving, disabling or
 * destroying the element clears that field only if it still points here, so a newer hover is not
 * wiped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InterfaceObject : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        InterfaceManager.Instance.MouseOver = this;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Close();
    }

    private void OnDisable()
    {
        Close();
    }

    private void OnDestroy()
    {
        Close();
    }

    void Close()
    {
        if(InterfaceManager.Instance.MouseOver == this)
        {
            InterfaceManager.Instance.MouseOver = null;
        }
    }
}
