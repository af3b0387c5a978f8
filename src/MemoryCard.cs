/*
 * A memory-game card that shows an object's image and name, switches between its recto and verso
 * faces, and reports a selection to the memory controller.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MemoryCard : MonoBehaviour
{
    [SerializeField] private Image image;
    [SerializeField] private TextMeshProUGUI text;

    [SerializeField] private GameObject recto;
    [SerializeField] private GameObject verso;

    private InteractableObject obj;
    public InteractableObject Object { get { return obj; } }

    /// <summary>
    /// Object returns null until this runs.
    /// </summary>
    public void Attribution(InteractableObject obj)
    {
        this.obj = obj;
        image.sprite = obj.Image;
        text.text = obj.Name;
    }

    public void DisplayVerso()
    {
        verso.SetActive(true);
        recto.SetActive(false);
    }
    public void DisplayRecto()
    {
        verso.SetActive(false);
        recto.SetActive(true);
    }

    public void OnSelected()
    {
        MemoryControler.Instance.SelectCard(this);
    }
}
