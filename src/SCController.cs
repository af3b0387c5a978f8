using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Jeu de tri : ranger les objets de la base dans les bacs (par lettre, par taille ou par famille).
/// </summary>
public class SCController : ChallengePanel
{
    public static SCController instance;

    public enum GameType { Letter, Size, Familly }
    public GameType currentGame;

    /// <summary>
    /// Number of criteria chosen, letters or families alike. The buttons stop at 2.
    /// </summary>
    public int currentSelectedLetters;

    [SerializeField] private GameObject criteriaPanel;
    [SerializeField] private GameObject sortingPanel;
    [SerializeField] private TextMeshProUGUI consigneT;
    [SerializeField] private SGLetterButton[] letterButtons;
    [SerializeField] private SGFamillyButton[] famillyButtons;
    [SerializeField] private SGinventory[] inventories;
    [SerializeField] private SGSelectionSlot[] selectionSlots;
    [SerializeField] private Image draggedIcon;
    [SerializeField] private AudioSource audioSource;

    // The selection slot being dragged, and the bin under the pointer (set by SGinventory).
    public SGSelectionSlot Selected;
    public SGinventory SelectedInventory;

    // Char codes, family indices or size indices, one per bin in use.
    private List<int> criteria = new List<int>();
    private List<object> sortedObjects = new List<object>();


    void Awake()
    {
        instance = this;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (Selected && Input.GetMouseButtonUp(0))
        {
            if (SelectedInventory)
            {
                SelectedInventory.AddObject(Selected.Content);
                SelectedInventory.SetHighlight(false);
                sortedObjects.Add(Selected.Content);
            }
            else
                Selected.ResetIcon();

            Selected = null;
            SelectedInventory = null;
            draggedIcon.gameObject.SetActive(false);
        }
    }

    public void Initialize(GameType type, bool initiatic)
    {
        currentGame = type;
        initiaticGame = initiatic;
        criteria.Clear();
        sortedObjects.Clear();
        currentSelectedLetters = 0;
        Selected = null;
        SelectedInventory = null;
        draggedIcon.gameObject.SetActive(false);
        sortingPanel.SetActive(false);

        InteractableObject[] objects = QuestionDataBase.Instance.Objects;
        List<int> letters = type == GameType.Letter ? objects.Select(o => (int)char.ToUpper(o.Name[0])).Distinct().OrderBy(c => c).ToList() : new List<int>();
        List<int> famillies = type == GameType.Familly ? objects.Select(o => o.FamilleID).Distinct().OrderBy(f => f).ToList() : new List<int>();

        for (int i = 0; i < letterButtons.Length; i++)
        {
            letterButtons[i].gameObject.SetActive(i < letters.Count);
            if (i < letters.Count)
                letterButtons[i].Initialization(letters[i]);
        }
        for (int i = 0; i < famillyButtons.Length; i++)
        {
            famillyButtons[i].gameObject.SetActive(i < famillies.Count);
            if (i < famillies.Count)
                famillyButtons[i].Initialization(famillies[i]);
        }

        if (type == GameType.Size)
        {
            criteria.AddRange(new int[] { 0, 1, 2 });
            StartSorting();
        }
        else
        {
            criteriaPanel.SetActive(true);
            consigneT.text = type == GameType.Letter ? "Choisis une ou deux lettres, puis clique sur <b>'Commencer'</b>." : "Choisis une ou deux familles, puis clique sur <b>'Commencer'</b>.";
        }

        gameObject.SetActive(true);
    }

    public void AddSelectionLetter(int letter)
    {
        AddSelection(letter);
    }

    public void RemoveSelectionLetter(int letter)
    {
        RemoveSelection(letter);
    }

    public bool AddSelection(int criterion)
    {
        if (criteria.Count >= 2 || criteria.Contains(criterion))
            return false;
        criteria.Add(criterion);
        currentSelectedLetters = criteria.Count;
        return true;
    }

    public void RemoveSelection(int criterion)
    {
        criteria.Remove(criterion);
        currentSelectedLetters = criteria.Count;
    }

    /// <summary>
    /// Start button: one bin per criterion, and the objects that belong in one of them to sort.
    /// </summary>
    public void StartSorting()
    {
        if (criteria.Count == 0)
            return;

        criteriaPanel.SetActive(false);
        sortingPanel.SetActive(true);
        consigneT.text = "Glisse chaque objet dans le bon bac, puis clique sur <b>'Valider'</b>.";

        for (int i = 0; i < inventories.Length; i++)
        {
            inventories[i].gameObject.SetActive(i < criteria.Count);
            if (i < criteria.Count)
                inventories[i].Initialize(criteria[i]);
        }

        List<InteractableObject> toSort = QuestionDataBase.Instance.Objects.Where(o => criteria.Contains(Criterion(o))).ToList();
        for (int i = 0; i < selectionSlots.Length; i++)
        {
            selectionSlots[i].gameObject.SetActive(i < toSort.Count);
            if (i < toSort.Count)
                selectionSlots[i].AddContent(toSort[i]);
        }
    }

    int Criterion(InteractableObject obj)
    {
        return currentGame == GameType.Letter ? char.ToUpper(obj.Name[0]) : currentGame == GameType.Size ? obj.TailleID : obj.FamilleID;
    }

    public void SelectObject(SGSelectionSlot slot)
    {
        // A slot whose object already sits in a bin has nothing left to drag.
        if (sortedObjects.Contains(slot.Content))
            return;

        Selected = slot;
        slot.EmptySlot();
        draggedIcon.sprite = (slot.Content as InteractableObject).Image;
        draggedIcon.gameObject.SetActive(true);
    }

    /// <summary>
    /// Called by a bin when its cancel button takes the object out: its selection slot shows it again.
    /// </summary>
    public void InventoryCancelObject(object obj)
    {
        sortedObjects.Remove(obj);
        foreach (SGSelectionSlot slot in selectionSlots)
        {
            if (slot.gameObject.activeSelf && slot.Content == obj)
                slot.ResetIcon();
        }
    }

    public void PlaySound(AudioClip clip)
    {
        audioSource.clip = clip;
        audioSource.Play();
    }

    public void Validation()
    {
        // Every object dealt this round must be in a bin before the round is judged.
        if (selectionSlots.Any(slot => slot.gameObject.activeSelf && !sortedObjects.Contains(slot.Content)))
            return;

        for (int i = 0; i < criteria.Count; i++)
        {
            if (!inventories[i].VerifyAnswers())
            {
                Fail();
                return;
            }
        }
        Success();
    }

    public override void Restart()
    {
        Initialize(currentGame, initiaticGame);
    }
}
