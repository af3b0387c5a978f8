/*
 * Runs the pairs game: StartGame offers one button per family found in pairs, and DealObjects
 * spreads the chosen families' objects at random over the top buttons, with one inventory per
 * chosen pair. SelectObject starts a mouse drag, and Update ends it on release, dropping the
 * object into the inventory under the pointer or back on a top button. Validation checks each
 * dealt inventory against pairs and ends the round through Success or Fail.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Jeu des paires : ranger deux par deux les objets qui vont ensemble.
/// </summary>
public class PairsGameController : ChallengePanel
{
    public static PairsGameController Instance;

    [SerializeField] private PairObject[] pairs;

    [SerializeField] private GameObject famillyPanel;
    [SerializeField] private GameObject gamePanel;
    [SerializeField] private PairFamillySelectionButton[] famillyButtons;
    [SerializeField] private PairGameTopButton[] topButtons;
    [SerializeField] private PairGameInventory[] inventories;
    [SerializeField] private Image draggedIcon;
    [SerializeField] private AudioSource audioSource;

    /// <summary>
    /// Set and cleared by the top buttons on hover.
    /// </summary>
    public PairGameTopButton MouseOverTopButton;

    /// <summary>
    /// The inventory under the pointer, kept by MouseOverInventory and MouseExitInventory; Update
    /// reads it at release.
    /// </summary>
    private PairGameInventory overInventory;
    private InteractableObject selectedObject;
    /// <summary>
    /// The top button the drag started from; it is null when none was hovered, and the object then
    /// goes to a free top button.
    /// </summary>
    private PairGameTopButton selectedOrigin;
    private List<int> selectedFamillies = new List<int>();
    /// <summary>
    /// Number of pairs in the chosen families; it sets how many inventories are used, how many top
    /// buttons FreeTopButton searches and how many inventories Validation checks.
    /// </summary>
    private int dealtPairs;


    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (selectedObject != null && Input.GetMouseButtonUp(0))
        {
            // A full inventory refuses the object, which then goes back to the top.
            if (overInventory == null || !overInventory.AddObject(selectedObject))
                (selectedOrigin != null ? selectedOrigin : FreeTopButton()).Initialize(selectedObject);

            selectedObject = null;
            selectedOrigin = null;
            draggedIcon.gameObject.SetActive(false);
        }
    }

    public void StartGame(bool initiatic)
    {
        initiaticGame = initiatic;
        selectedFamillies.Clear();
        // Clears any drag and hover left from a previous round, so the next release drops nothing.
        selectedObject = null;
        overInventory = null;
        draggedIcon.gameObject.SetActive(false);
        gamePanel.SetActive(false);
        famillyPanel.SetActive(true);

        // Distinct family indices in the order they first appear in pairs; extra family buttons
        // are disabled.
        List<int> famillies = pairs.Select(p => p.famillyIndex).Distinct().ToList();
        for (int i = 0; i < famillyButtons.Length; i++)
        {
            if (i < famillies.Count)
                famillyButtons[i].Initialize(famillies[i]);
            else
                famillyButtons[i].DisableButton();
        }

        gameObject.SetActive(true);
    }

    public void SelectFamilly(int famillyIndex)
    {
        if (!selectedFamillies.Contains(famillyIndex))
            selectedFamillies.Add(famillyIndex);
    }

    public void UnselectFamilly(int famillyIndex)
    {
        selectedFamillies.Remove(famillyIndex);
    }

    /// <summary>
    /// Start button: deals the objects of the chosen families, shuffled, and one inventory per pair.
    /// </summary>
    public void DealObjects()
    {
        if (selectedFamillies.Count == 0)
            return;

        PairObject[] chosen = pairs.Where(p => selectedFamillies.Contains(p.famillyIndex)).ToArray();
        List<InteractableObject> objects = chosen.SelectMany(p => p.pair).ToList();
        dealtPairs = chosen.Length;

        for (int i = 0; i < topButtons.Length; i++)
        {
            if (objects.Count > 0)
            {
                // Each top button takes a random remaining object, which shuffles the deal; the
                // buttons left once the objects run out are disabled.
                int j = UnityEngine.Random.Range(0, objects.Count);
                topButtons[i].Initialize(objects[j]);
                objects.RemoveAt(j);
            }
            else
                topButtons[i].DisableButton();
        }

        for (int i = 0; i < inventories.Length; i++)
        {
            // Example: chosen families holding three pairs give dealtPairs 3, so inventories 0 to
            // 2 are shown and emptied, and the rest are hidden.
            inventories[i].gameObject.SetActive(i < dealtPairs);
            if (i < dealtPairs)
                inventories[i].Initialize();
        }

        famillyPanel.SetActive(false);
        gamePanel.SetActive(true);
    }

    public void SelectObject(InteractableObject obj)
    {
        selectedObject = obj;
        selectedOrigin = MouseOverTopButton;
        draggedIcon.sprite = obj.Image;
        draggedIcon.gameObject.SetActive(true);
    }

    public void MouseOverInventory(PairGameInventory inventory)
    {
        overInventory = inventory;
    }

    public void MouseExitInventory()
    {
        overInventory = null;
    }

    public void CancelInventoryObject(InteractableObject obj)
    {
        FreeTopButton().Initialize(obj);
    }

    /// <summary>
    /// First hidden top button among the dealt ones, i.e. one whose object was taken.
    /// </summary>
    PairGameTopButton FreeTopButton()
    {
        return topButtons.Take(dealtPairs * 2).First(b => !b.gameObject.activeSelf);
    }

    public void PlaySound(AudioClip clip)
    {
        audioSource.clip = clip;
        audioSource.Play();
    }

    public void Validation()
    {
        for (int i = 0; i < dealtPairs; i++)
        {
            InteractableObject a = inventories[i].Objects[0];
            InteractableObject b = inventories[i].Objects[1];
            // A pair holds when both slots hold different objects found together in one entry of
            // pairs, from any family; one bad inventory fails the round and counts toward the
            // third failure.
            if (a == null || b == null || !pairs.Any(p => p.pair.Contains(a) && p.pair.Contains(b) && a != b))
            {
                Fail();
                return;
            }
        }
        Success();
    }

    public override void Restart()
    {
        StartGame(initiaticGame);
    }
}
