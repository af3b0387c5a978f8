using UnityEngine;

/// <summary>
/// Interactable object that records which storage container holds it, null when it is in none.
/// </summary>
public class SortableInteractObject : InteractableObject
{
    public int stockPosition;
    public InteractableStockageObject stockage;
}
