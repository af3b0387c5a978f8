/*
 * A button showing one object's icon in the pairs game. It plays the object's sound, reports hover
 * to the controller, and on selection gives the object to the controller and hides itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PairGameTopButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private InteractableObject obj;
    [SerializeField] private UnityEngine.UI.Image icon;
    public void Initialize(InteractableObject obj)
    {
        this.obj = obj;
        icon.sprite = obj.Image;
        gameObject.SetActive(true);
    }
    public void PlaySound()
    {
        PairsGameController.Instance.PlaySound(obj.Audio);
    }

    public void Select()
    {
        PairsGameController.Instance.SelectObject(obj);
        // After this, obj stays null until Initialize is called again.
        obj = null;
        gameObject.SetActive(false);
        
    }
    public void DisableButton()
    {
        gameObject.SetActive(false);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        PairsGameController.Instance.MouseOverTopButton = this;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        PairsGameController.Instance.MouseOverTopButton = null;
    }
}
