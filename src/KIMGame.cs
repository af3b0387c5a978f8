/*
 * Runs a Kim memory game in one of four variants (removed, added, integrated, mixed) over two
 * phases: memorise, then answer. Initialize resets all state and either opens level selection or
 * goes straight to level 0; SelectLevel sets objectsNumber to 2 + level and calls the variant's
 * setup, which draws distinct random object IDs into selectedObjects and shows the first
 * objectsNumber of them. The first PhaseValidation call runs InitializeSecondPhase, which fills
 * the answer grid: AnswerObjects maps each choice slot to an object ID, and GoodAnswer holds the
 * correct slots (or, in mixed mode, the expected ID order). SelectObject and RemoveSelection edit
 * selectedAnswersIDs, and Validation checks them against GoodAnswer before reporting to the
 * level's scoring asset and the end panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script principal du K.I.M.
/// </summary>
public class KIMGame : Panel,IChallenge, ILevelSelectionControler
{
    #region Attributes & Properties

    /// <summary>
    /// Set in Awake, so it points to the last instance that woke up.
    /// </summary>
    public static KIMGame current;

    /// <summary>
    /// Indexed by (int)KIMType, then by selectedLevel through LevelInfos; Initialize hands the
    /// current type's asset to level selection.
    /// </summary>
    [Header("Scoring")]
    public GameScoring[] scoringAssets;
    /// <summary>
    /// Référence vers le tableau des objets du K.I.M.
    /// </summary>
    [Header("Game Specifics")]
    public KIMAsset[] assets;
    /// <summary>
    /// Opened when an initiatic game is passed or won, right before the zone is validated.
    /// </summary>
    public ValidationPopUp validationPopUp;
    public KIMDataBase dataBase;

    /// <summary>
    /// Set by Initialize and read by every switch, so it must be set before SelectLevel,
    /// InitializeSecondPhase or Validation run.
    /// </summary>
    KIMType Type;

    /// <summary>
    /// Référence vers le titre du jeu.
    /// </summary>
    public TextMeshProUGUI TitleT;
    /// <summary>
    /// Référence vers l'objet texte de consigne.
    /// </summary>
    public TextMeshProUGUI ConsigneT;
    /// <summary>
    /// Référence vers l'objet texte de consigne de 2ème phase
    /// </summary>
    public TextMeshProUGUI ConsigneBT;
    /// <summary>
    /// Référence vers l'icône d'objet du panel de choix
    /// </summary>
    public Image[] choices;
    /// <summary>
    /// Références vers les icônes qui accueillent les réponses qui s'affichent en double en bas de slide
    /// </summary>
    public Image[] selectedChoicesIc;


    [SerializeField]
    private GameObject topPanel;
    [SerializeField]
    private GameObject botPanel;
    [SerializeField]
    private GameObject centralPanel;
    [SerializeField]
    private List<int> selectedObjects = new List<int>();
    [SerializeField]
    private List<int> GoodAnswer = new List<int>();
    [SerializeField]
    private List<int> selectedAnswersIDs = new List<int>();
    [SerializeField]
    private TextMeshProUGUI selectPanelTypeName;
    [SerializeField]
    private GameObject[] selectPanelButtons;
    [SerializeField]
    private GameObject numberSelectionPanel;
    [SerializeField]
    private Button numberValidationButton;
    [SerializeField]
    private Button validationButton;
    [SerializeField]
    private InfoPanel infoPanel;

    /// <summary>
    /// Nombre d'objets que contiendra la partie
    /// </summary>
    private int objectsNumber;
    /// <summary>
    /// 0 while memorising, 1 while answering; PhaseValidation branches on it.
    /// </summary>
    private int currentPhase;


    /// <summary>
    /// When true, level selection is skipped and a win or a pass validates the last unlocked zone.
    /// </summary>
    private bool initiaticGame;
    /// <summary>
    /// Counts failures since the last success or pass; at 3 or more the end panel receives true as
    /// its third argument.
    /// </summary>
    private int errorsNumber;

    /// <summary>
    /// Level index used with scoringAssets to record the result.
    /// </summary>
    private int selectedLevel;

    /// <summary>
    /// Object ID shown in each choice slot, rebuilt in each second phase; selection and validation
    /// translate slot numbers through it.
    /// </summary>
    [SerializeField]
    private int[] AnswerObjects;

    #endregion


    #region Core

    /// <summary>
    /// Hides the panel at once so it only appears once Initialize has reset it.
    /// </summary>
    void Awake()
    {
        current = this;
        gameObject.SetActive(false);
    }

    #endregion

    #region Public Methods


    /// <summary>
    /// Clears all three lists before any setup runs; SelectRandomObjects only tops the list up, so
    /// leftovers from a previous round would be reused. The game object is enabled last, after
    /// level 0 setup in the initiatic case.
    /// </summary>
    public void Initialize(KIMType type, bool initiaticGame = false) {

        this.initiaticGame = initiaticGame;
        this.infoPanel.Close();
        currentPhase = 0;

        validationButton.interactable = true;

        GoodAnswer.Clear();
        selectedObjects.Clear();
        selectedAnswersIDs.Clear();
        Type = type;
        ConsigneT.text = "Consigne : Inscrire le nom des objets.";
        ConsigneBT.text = "";
        RemoveAllSelectedIcons();
        botPanel.SetActive(false);

        topPanel.SetActive(true);
        centralPanel.SetActive(false);

        // Hides every choice cell here, because ActiveChoices only turns cells on.
        foreach (Image i in choices)
        {
            i.transform.parent.gameObject.SetActive(false);
        }

        // A normal game waits for the level selection controller to call back SelectLevel; an
        // initiatic game starts at level 0, i.e. two objects.
        if (!initiaticGame)
            LevelSelectionController.Instance.Open(this.scoringAssets[(int)type], this);
        else
            this.SelectLevel(0);

        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Draws exactly objectsNumber objects, so phase two offers back the same set to reorder.
    /// </summary>
    private void InitializeKimMelange(){
        SelectRandomObjects(objectsNumber);
        DisplayObjects(objectsNumber);
        TitleT.text = "KIM Mélangé ";
        ConsigneT.text = "A : Retiens l’ordre des objets, puis clique sur le bouton <b>'Valider'</b>.";
    }

    /// <summary>
    /// Draws 10 objects: the first objectsNumber are shown to memorise and the rest become
    /// distractors in the 10-cell grid. Example at level 0: 2 memorised objects among 8
    /// distractors.
    /// </summary>
    private void InitializeKimIntegre()
    {
        SelectRandomObjects(10);
        DisplayObjects(objectsNumber);
        TitleT.text = "KIM Intégré " + objectsNumber + " Objet" + (objectsNumber>1?"s":"");
        ConsigneT.text = "A : Mémorise l’objet affiché, puis clique sur le bouton <b>'Valider'</b>.";

    }
    /// <summary>
    /// Draws one object more than is shown; the extra one, at index objectsNumber, is the one added
    /// in phase two.
    /// </summary>
    private void InitializeKIMAjoute()
    {
        TitleT.text = "KIM Ajouté";
        ConsigneT.text = "A : Mémorise les " + objectsNumber + " objets affichés, puis clique sur le bouton <b>'Valider'</b>.";
        SelectRandomObjects(objectsNumber + 1);
        DisplayObjects(objectsNumber);
    }
    /// <summary>
    /// The extra object at index objectsNumber becomes the wrong alternative of the two-choice
    /// question.
    /// </summary>
    private void InitializeKIMRetire()
    {
        TitleT.text = "KIM Retiré";
        ConsigneT.text = "A : Mémorise les " + objectsNumber + " objets affichés, puis clique sur le bouton <b>'Valider'</b>.";
        SelectRandomObjects(objectsNumber + 1);
        DisplayObjects(objectsNumber);
    }

    /// <summary>
    /// Button i is shown only when i + 1 is in wishedNumbers; e.g. {2, 3} shows the buttons at
    /// indices 1 and 2 and hides all others.
    /// </summary>
    void SelectionNumbersActiveNumbers(int[] wishedNumbers)
    {
        for (int i = 0; i < selectPanelButtons.Length; i++)
        {
            if (wishedNumbers.Contains(i + 1))
                selectPanelButtons[i].SetActive(true);
            else
                selectPanelButtons[i].SetActive(false);
        }
    }

    /// <summary>
    /// Redraws on duplicates until the list holds number distinct IDs, so the database needs at
    /// least number images for the loop to end.
    /// </summary>
    private void SelectRandomObjects(int number)
    {
        while (selectedObjects.Count < number)
        {
            int _id = UnityEngine.Random.Range(0, dataBase.objectImages.Length);

            if (!selectedObjects.Contains(_id))
                selectedObjects.Add(_id);
        }
    }

    #region Graphics Methods
    /// <summary>
    /// Cell side is 450 − 50 × nAssets: 2 objects give 350, 5 give 200. Slot i shows
    /// selectedObjects[i], so that list must hold at least nAssets entries.
    /// </summary>
    void DisplayObjects(int nAssets) {
        for (int i = 0; i < assets.Length; i++)
        {
            if (i < nAssets)
            {
                int s = 450 - nAssets * 50;
                assets[i].GetComponent<RectTransform>().sizeDelta = new Vector2(s, s);

                assets[i].SetAsset(dataBase.objectImages[selectedObjects[i]], dataBase.objectNames[selectedObjects[i]]);
                assets[i].SetActive(true);
            }
            else
                assets[i].gameObject.SetActive(false);
        }
    }

    void RemoveAllObjects() {
        for (int i = 0; i < assets.Length; i++)
            assets[i].gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides the answer icons by their parent cell, the same way SelectObject shows them.
    /// </summary>
    void RemoveAllSelectedIcons()
    {
        foreach (Image i in selectedChoicesIc)
            i.transform.parent.gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Méthode de test pour vérifier l'ordre des réponses avec la sélection d'image du joueur dans le mode mélangé
    /// </summary>
    /// <returns></returns>
    bool TestAnswersOrder()
    {
        // Compares position by position over the picks made; validation is only enabled when their
        // count equals GoodAnswer's, so every shown object is checked.
        for (int i = 0; i < selectedAnswersIDs.Count; i++)
            if (selectedAnswersIDs[i] != selectedObjects[i])
                return false;
        return true;
    }

    /// <summary>
    /// Méthode de sélection de quel objet sera à retenir (Retiré, Intégré ou Ajouté) ou bien quelle est la solution proposée (Mélange)
    /// Active aussi les boutons de réponses
    /// Brasses les réponses pour qu'elles ne soient pas affichées dans l'ordre
    /// </summary>
    public void InitializeSecondPhase()
    {
        // Validation stays disabled until SelectObject has collected as many picks as GoodAnswer
        // has entries.
        currentPhase = 1;

        botPanel.SetActive(true);
        centralPanel.SetActive(true);
        topPanel.SetActive(false);
        validationButton.interactable = false;

        switch (Type)
        {
            case KIMType.Retire:
                ConsigneT.text = "";
                ConsigneBT.text = "B : Sélectionne l'objet qui a été retiré de la scène, puis clique sur le bouton <b>'Valider'</b>.";
                topPanel.SetActive(false);
                // Retiré keeps the memorised objects on screen but switches them to player text
                // before one is hidden.
                NameAllAssets();
                KIMRetire();
                break;
            case KIMType.Ajoute:
                ConsigneT.text = "";
                ConsigneBT.text = "B : Sélectionne quel objet a été ajouté à la scène, puis clique sur le bouton <b>'Valider'</b>.";
                topPanel.SetActive(false);
                RemoveAllObjects();
                KIMAjoute();
                break;
            case KIMType.Integre:
                ConsigneT.text = "";
                ConsigneBT.text = "B : Sélectionne " + (objectsNumber>1?"les "+objectsNumber+" objets que tu as mémorisés ":"l'objet que tu as mémorisé ") + "parmi les " + (10-objectsNumber) + " autres, puis clique sur le bouton <b>'Valider'</b>.";
                topPanel.SetActive(false);
                RemoveAllObjects();
                KIMIntegre(objectsNumber);
                break;
            case KIMType.Melange:
                ConsigneT.text = "";
                ConsigneBT.text = "B : Replace les objets dans le même ordre en leur cliquant dessus, puis clique sur le bouton <b>'Valider'</b>.";
                RemoveAllObjects();
                KimMelange();
                break;
        }

        #region Local functions

        // Applies the player-text display to every asset, shown or not.
        void NameAllAssets()
        {
            for (int i = 0; i < assets.Length; i++)
            {
                assets[i].SetPlayerText();
                assets[i].DisplayInputField(false);
            }
        }

        // Hides one random shown object and puts it in slot 0 or 1 at random, with the extra
        // object in the other slot. Example: objectsNumber 3, hidden index 1, GoodAnswer [0] gives
        // slot 0 = selectedObjects[1] and slot 1 = selectedObjects[3].
        void KIMRetire()
        {
            int i = UnityEngine.Random.Range(0, objectsNumber);
            assets[i].gameObject.SetActive(false);
            GoodAnswer.Add(UnityEngine.Random.Range(0, 2));
            AnswerObjects = new int[2];
            for (int j = 0; j < 2; j++)
            {
                if (GoodAnswer.Contains(j))
                {
                    choices[j].sprite = dataBase.objectImages[selectedObjects[i]];
                    AnswerObjects[j] = selectedObjects[i];
                }else{
                    choices[j].sprite = dataBase.objectImages[selectedObjects[objectsNumber]];
                    AnswerObjects[j] = selectedObjects[objectsNumber];
                }

            }
            ActiveChoices(2);
        }
        // The correct slot is drawn among objectsNumber + 1 cells; the added object is taken out
        // of selectedObjects so ShuffleAnswers deals only the originals into the other slots.
        // Example: 2 objects give 3 cells, one added and two originals in random order.
        void KIMAjoute()
        {
            GoodAnswer.Add(UnityEngine.Random.Range(0, objectsNumber + 1));
            int i = selectedObjects[objectsNumber];
            selectedObjects.RemoveAt(objectsNumber);
            ShuffleAnswers(i, objectsNumber + 1);
            ActiveChoices(objectsNumber + 1);
        }
        // Draws solutionNumbers distinct correct slots out of 10; the memorised IDs are the first
        // solutionNumbers entries, and removing them leaves exactly 10 − solutionNumbers
        // distractors for the other slots.
        void KIMIntegre(int solutionNumbers)
        {
            do
            {
                int i = UnityEngine.Random.Range(0, 10);
                if (!GoodAnswer.Contains(i))
                    GoodAnswer.Add(i);
            } while (GoodAnswer.Count < solutionNumbers);

            if (solutionNumbers == 1)
            {
                int memorisedID = selectedObjects[0];
                selectedObjects.RemoveAt(0);
                ShuffleAnswers(memorisedID, 10);
            }
            else
            {
                List<int> memorisedIDs = new List<int>();
                for (int i = 0; i < solutionNumbers; i++)
                {
                    memorisedIDs.Add(selectedObjects[i]);
                }
                // Removing index 0 repeatedly strips the memorised prefix, leaving only
                // distractors.
                for (int i = 0; i < solutionNumbers; i++)
                {
                    selectedObjects.RemoveAt(0);
                }
                ShuffleAnswersMultiSolutions(memorisedIDs, 10);
            }
            ActiveChoices(10);
        }
        // Deals the shown objects into random slots, each once. GoodAnswer becomes the shown
        // order, so its count is the number of picks needed and TestAnswersOrder compares against
        // it.
        void KimMelange()
        {
            List<int> availableChoices = new List<int>();
            availableChoices.AddRange(selectedObjects);
            AnswerObjects = new int[availableChoices.Count];
            for (int i = 0; i < choices.Length; i++)
            {
                if (availableChoices.Count > 0)
                {
                    int j = UnityEngine.Random.Range(0, availableChoices.Count);
                    choices[i].sprite = dataBase.objectImages[availableChoices[j]];
                    AnswerObjects[i] = availableChoices[j];
                    availableChoices.RemoveAt(j);
                }
            }
            GoodAnswer = new List<int>(selectedObjects);
            ActiveChoices(objectsNumber);
        }/// <summary>
         /// Affecte chaque réponse de façon aléatoire 
         /// </summary>
         /// <param name="addedObject"></param>
         /// <param name="displayedAnswers"></param>
        void ShuffleAnswers(int addedObject, int displayedAnswers)
        {
            // Correct slots get addedObject; each other slot takes a random remaining entry of
            // selectedObjects and removes it, so no distractor appears twice. selectedObjects must
            // hold at least one entry per non-correct slot.
            AnswerObjects = new int[displayedAnswers];
            for (int i = 0; i < displayedAnswers; i++)
            {
                if (GoodAnswer.Contains(i))
                {
                    choices[i].sprite = dataBase.objectImages[addedObject];
                    AnswerObjects[i] = addedObject;

                }
                else
                {
                    int j = UnityEngine.Random.Range(0, selectedObjects.Count);
                    choices[i].sprite = dataBase.objectImages[selectedObjects[j]];
                    AnswerObjects[i] = selectedObjects[j];
                    selectedObjects.RemoveAt(j);
                }
            }
        }

        void ShuffleAnswersMultiSolutions(List<int> addedObjects, int displayedAnswers) 
        {
            // Each correct slot takes a random memorised ID and removes it from addedObjects, so
            // the caller's list ends empty and each memorised object appears once.
            AnswerObjects = new int[displayedAnswers];
            for (int i = 0; i < displayedAnswers; i++)
            {
                if (GoodAnswer.Contains(i))
                {
                    if (addedObjects.Count > 0)
                    {
                        int o = addedObjects[UnityEngine.Random.Range(0, addedObjects.Count)];
                        addedObjects.Remove(o);

                        choices[i].sprite = dataBase.objectImages[o];
                        AnswerObjects[i] = o;
                    }
                    else //Ne devrait pas servir et pourrait éventuellement être supprimé de cette procédure
                    {
                        // Drops this slot from the correct set and steps i back, so the same slot
                        // is filled again as a distractor.
                        GoodAnswer.Remove(i);
                        i--;
                    }
                }
                else
                {
                    int j = UnityEngine.Random.Range(0, selectedObjects.Count);
                    choices[i].sprite = dataBase.objectImages[selectedObjects[j]];
                    AnswerObjects[i] = selectedObjects[j];
                    selectedObjects.RemoveAt(j);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Cell side is 200 beyond 5 choices, else 250 + 50 × (5 − n): 2 choices give 400, 5 give 250.
    /// Cells past nChoices are left as they are, relying on Initialize to have hidden them.
    /// </summary>
    void ActiveChoices(int nChoices)
    {
        int taille = nChoices > 5 ? 200 : 250 + ((5 - nChoices) * 50);
        centralPanel.GetComponent<GridLayoutGroup>().cellSize = new Vector2(taille, taille);

        for (int i = 0; i < choices.Length; i++)
        {
            if (i < nChoices)
                choices[i].transform.parent.gameObject.SetActive(true);
        }
    }

    #region Object Functions
    /// <summary>
    /// Méthode de sélection des réponses (en bas des slides)
    /// Active uniquement une icône car elle permet, par un clic d'être réinitialisée, elle ne peut donc pas stocker plusieurs réponses
    /// </summary>
    /// <param name="n">Array Index de l'élement sélectionné</param>
    public void SelectObject(int n)
    {
        // Further clicks are ignored once there are as many picks as answers (one in Retiré and
        // Ajouté).
        if (selectedAnswersIDs.Count >= GoodAnswer.Count)
            return;

        // Picks fill the icons left to right, and the chosen cell is hidden so it cannot be picked
        // twice.
        selectedChoicesIc[selectedAnswersIDs.Count].sprite = dataBase.objectImages[AnswerObjects[n]];
        selectedChoicesIc[selectedAnswersIDs.Count].transform.parent.gameObject.SetActive(true);
        choices[n].transform.parent.gameObject.SetActive(false);

        selectedAnswersIDs.Add(AnswerObjects[n]);
        if (selectedAnswersIDs.Count == GoodAnswer.Count)
            validationButton.interactable = true;

        this.gameObject.SetActive(true);
    }
    /// <summary>
    /// Méthode d'enlèvement des images sélectionnées grâce à leur position dans la chaine d'images réponses
    /// Ne s'active qu'en mode Mélange
    /// </summary>
    /// <param name="index">L'index de l'image dans la liste d'images réponses</param>
    public void RemoveSelection(int index)
    {
        // Shows again the first choice cell holding the removed ID, drops the pick, shifts the
        // later icons one step left and hides the now-unused last icon. Example: picks A, B, C,
        // remove index 0 gives icons B, C and a hidden third.
        for (int i = 0; i < AnswerObjects.Length; i++)
        {
            if (selectedAnswersIDs[index] == AnswerObjects[i])
            {
                choices[i].transform.parent.gameObject.SetActive(true);
                break;
            }
        }
        selectedAnswersIDs.RemoveAt(index);

        for (int i = index; i < selectedAnswersIDs.Count; i++)
        {
            selectedChoicesIc[i].sprite = dataBase.objectImages[selectedAnswersIDs[i]];
        }
        selectedChoicesIc[selectedAnswersIDs.Count].transform.parent.gameObject.SetActive(false);

        // Losing a pick drops below the required count, so validation is disabled again.
        if (selectedAnswersIDs.Count < GoodAnswer.Count)
            validationButton.interactable = false;
    }

    #endregion

    /// <summary>
    /// Appelée lorsque l'on clique sur le bouton de fermeture
    /// </summary>
    public void Quit()
    {
        // Also hides the number selection panel if it was left open.
        this.gameObject.SetActive(false);
        if (numberSelectionPanel.activeSelf)
            numberSelectionPanel.SetActive(false);            
    }

    /// <summary>
    /// Handler for the validate button: first press moves to phase two, second press checks the
    /// answers; any other phase value does nothing.
    /// </summary>
    public void PhaseValidation()
    {
        if (currentPhase == 0)
        {
            InitializeSecondPhase();
            return;
        }
        else if (currentPhase == 1)
        {
            Validation();
            return;
        }

    }

    /// <summary>
    /// Fonction de vérfication des réponses sélectionnées avec les réponses du tableau des images réponses
    /// Appelle la fonction Success en cas de succès, ou bien la fonction Fail dans le cas d'une erreur
    /// </summary>
    public void Validation()
    {
        // Retiré compares the single pick with the ID in the correct slot; Ajouté and Intégré need
        // every correct slot's ID among the picks, in any order; Mélange needs the exact shown
        // order.
        switch (Type)
        {
            case KIMType.Retire:

                if (AnswerObjects[GoodAnswer[0]] != selectedAnswersIDs[0])
                {
                    Fail();
                    return;
                }
                Success();
                break;

            case KIMType.Ajoute:
            case KIMType.Integre:
                foreach (int answer in GoodAnswer)
                {
                    if (!selectedAnswersIDs.Contains(AnswerObjects[answer]))
                    {
                        Fail();
                        return;
                    }
                }
                Success();
                break;

            case KIMType.Melange:

                if (TestAnswersOrder())
                {
                    Success();
                    return;
                }
                Fail();
                break;
        }
    }

    void Success()
    {
        // Records a win for the chosen level and resets the failure count before the end panel
        // opens.
        scoringAssets[(int)Type].LevelInfos[selectedLevel].FinishGame(true);
        errorsNumber = 0;
        EndChallengePanel.Instance.OpenPanel(this, true, false);
    }

    /// <summary>
    /// Appelée en cas d'échec de Validation()
    /// </summary>
    void Fail()
    {
        scoringAssets[(int)Type].LevelInfos[selectedLevel].FinishGame(false);
        errorsNumber++;
        // The third argument turns true after three failures without a success or pass in between.
        EndChallengePanel.Instance.OpenPanel(this, false, errorsNumber >= 3);
    }

    /// <summary>
    /// Appelé par le bouton Recommencer qui apparait en cas d'erreur ou de succès
    /// Relance le niveau avec les mêmes options choisie depuis le début
    /// </summary>
    public void Restart()
    {

        // Clears the picks and restarts with the same type and mode; a normal game goes back
        // through level selection.
        RemoveAllSelectedIcons();
        selectedAnswersIDs.Clear();
        Initialize(Type, initiaticGame);
    }


    public void Pass()
    {
        // Resets the failure count; only an initiatic game also opens the popup and validates the
        // zone, and the panel is not closed here.
        errorsNumber = 0;
        if (initiaticGame)
        {
            validationPopUp.Open();
            GameManager.Instance.lastUnlockedZone.ZoneValidation();

        }
    }


    public void Quit(bool victory)
    {
        // A won initiatic game validates the zone; the panel is closed in every case.
        if (victory && initiaticGame)
        {
            validationPopUp.Open();
            GameManager.Instance.lastUnlockedZone.ZoneValidation();
        }

            Quit();
    }

    public void SetObjectsNumber(int number)
    {
        // Enables the number validation button once any number has been set.
        objectsNumber = number;
        if(!numberValidationButton.interactable)
            numberValidationButton.interactable = true;
    }

    public void NumberValidation()
    {
        numberSelectionPanel.SetActive(false);
    }

    public void DisplayInformations()
    {
        // Stays empty if Type matches none of the cases, and the info panel then opens with an
        // empty text.
        string chosenType = "";

        switch (Type)
        {
            case KIMType.Retire:
                chosenType = "Le jeu « Kim retiré» sert à : Repérer un objet qui est retiré dans un ensemble. Mobiliser le langage et la communication verbale. Stimuler la discrimination visuelle. Stimuler la mémoire de travail. Maintenir l’attention. Solliciter les notions spatiales et temporelles. Mobiliser les fonctions exécutives " +
                    " qui servent à gérer les comportements, les pensées et les émotions lors d’une situation nouvelle nécessitant la résolution " +
                    " de problème pour lequel les stratégies habituelles et connues ne suffisent pas.";
                break;
            case KIMType.Ajoute:
                chosenType = "Le jeu « Kim Ajouté » sert à : Repérer un objet qui est ajouté à un ensemble. Mobiliser le langage et la communication verbale. Stimuler la mémoire de travail. Maintenir l’attention. Solliciter les notions spatiales et temporelles. Mobiliser les fonctions exécutives " +
                    " qui servent à gérer les comportements, les pensées et les émotions lors d’une situation nouvelle nécessitant la résolution " +
                    " de problème pour lequel les stratégies habituelles et connues ne suffisent pas.";
                break;
            case KIMType.Integre:
                chosenType = "Le jeu « Kim intégré » sert à : Repérer un objet qui est intégré dans un ensemble. Mobiliser le langage et la communication verbale. Stimuler la discrimination visuelle. Stimuler la mémoire de travail. Maintenir l’attention. Solliciter les notions spatiales et temporelles. Mobiliser les fonctions exécutives " +
                    " qui servent à gérer les comportements, les pensées et les émotions lors d’une situation nouvelle nécessitant la résolution " +
                    " de problème pour lequel les stratégies habituelles et connues ne suffisent pas.";
                break;
            case KIMType.Melange:
                chosenType = "Le jeu « Kim mélangé » sert à : Identifier l’ordre d’objets dans un ensemble. Mobiliser le langage et la communication verbale. Stimuler la mémoire de travail. Maintenir l’attention. Solliciter les notions spatiales et temporelles. Mobiliser les fonctions exécutives " +
                    " qui servent à gérer les comportements, les pensées et les émotions lors d’une situation nouvelle nécessitant la résolution " +
                    " de problème pour lequel les stratégies habituelles et connues ne suffisent pas.";
                break;
        }

        infoPanel.Open(chosenType);
    }

    public void SelectLevel(int levelIndex)
    {
        // objectsNumber is 2 + levelIndex: level 0 gives 2 objects, level 3 gives 5.
        selectedLevel = levelIndex;
        SetObjectsNumber(2 + levelIndex);
        switch (Type)
        {
            case KIMType.Retire:
                InitializeKIMRetire();
                break;
            case KIMType.Ajoute:
                InitializeKIMAjoute();
                break;
            case KIMType.Integre:
                InitializeKimIntegre();
                break;
            case KIMType.Melange:
                InitializeKimMelange();
                break;
        }
    }
    #endregion
}
