/*
 * A two-slot drop zone for the pairs game. Hovering tints its background and tells the controller
 * which inventory is under the pointer, and objects fill the first free slot along with their
 * icon. Removing an object hands it back to the controller before the slot is cleared.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PairGameInventory : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private PairsGameController controller;

    [SerializeField] private InteractableObject[] objects = new InteractableObject[2];

    public InteractableObject[] Objects { get { return objects; } }

    [SerializeField] private UnityEngine.UI.Image back;
    [SerializeField] private Color[] backColors;
    [SerializeField] private UnityEngine.UI.Image[] objectsIcons;

    public void Initialize()
    {
        // backColors[0] is the normal tint and backColors[1] is the hover tint.
        back.color = backColors[0];
        objects = new InteractableObject[2];
        for (int  i = 0;  i < objects.Length;  i++)
        {
            objectsIcons[i].gameObject.SetActive(false);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        back.color = backColors[1];
        PairsGameController.Instance.MouseOverInventory(this);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        back.color = backColors[0];
        PairsGameController.Instance.MouseExitInventory();
    }

    public bool AddObject(InteractableObject obj)
    {
        // Returns false when both slots are full; objectsIcons needs at least two entries.
        for (int i = 0; i < 2; i++)
        {
            if (objects[i] == null)
            {
                objects[i] = obj;
                objectsIcons[i].sprite = obj.Image;
                objectsIcons[i].gameObject.SetActive(true);
                return true;
            }
        }
        return false;
    }

    public void RemoveObject(int id)
    {
        if (objects[id] != null)
        {
            // Uses the serialized controller reference, while hover events go through
            // PairsGameController.Instance.
            controller.CancelInventoryObject(objects[id]);
            objectsIcons[id].gameObject.SetActive(false);
            objects[id] = null;
        }
    }
}
