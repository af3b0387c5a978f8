/*
 * Main menu panel that launches each challenge mini-game and then closes the menu. Each Start
 * method passes a type to a singleton game controller with false as its second argument. The
 * kitchen sorting game instead toggles between start and stop, and its check mark mirrors its
 * running state. A static interaction-objects flag is kept in step with its own check mark.
 */
using UnityEngine;

public class ChallengeManager : MainMenuPanel
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance is null while no such panel exists.
    /// </summary>
    private static ChallengeManager instance;
    public static ChallengeManager Instance {  get { return instance; } }

    [SerializeField] SortingGameBController kitchenGame;

    /// <summary>
    /// Static, so the flag outlives this panel and can be read without an instance.
    /// </summary>
    public static bool interactionObjects;
    [SerializeField] GameObject interactObjCheck;
    [SerializeField] GameObject kitchenCheck;

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        instance = null;
    }

    //KIM

    public void StartKimAjoute()
    {
        KIMGame.current.Initialize(KIMType.Ajoute, false);
        MainMenuController.Current.CloseMainMenu();
    }

    public void StartKimRetire()
    {
        KIMGame.current.Initialize(KIMType.Retire, false);
        MainMenuController.Current.CloseMainMenu();
    }

    public void StartKimIntegre1()
    {
        KIMGame.current.Initialize(KIMType.Integre, false);
        MainMenuController.Current.CloseMainMenu();
    }

    public void StartKimMelange()
    {
        KIMGame.current.Initialize(KIMType.Melange, false);
        MainMenuController.Current.CloseMainMenu();
    }

    //CONCRETES

    public void StartSortingGameLetter()
    {
        SCController.instance.Initialize(SCController.GameType.Letter, false);
        MainMenuController.Current.CloseMainMenu();
    }

    public void StartSortingGameSize()
    {
        SCController.instance.Initialize(SCController.GameType.Size, false);
        MainMenuController.Current.CloseMainMenu();
    }

    public void StartSortingGameFamillies()
    {
        SCController.instance.Initialize(SCController.GameType.Familly, false);
        MainMenuController.Current.CloseMainMenu();
    }

    //ZONE CUISINE

    public void ToggleKitchenGame()
    {
        if (kitchenGame.GameActive)
        {
            kitchenGame.StopGame();
        }
        else
        {
            kitchenGame.StartGame();
        }

        // Read after the toggle, so the check mark shows the state the game actually ended up in.
        kitchenCheck.SetActive(kitchenGame.GameActive);

        MainMenuController.Current.CloseMainMenu();

    }

    //ZONE CHAMBRE

    public void StartPairGame()
    {
        PairsGameController.Instance.StartGame(false);
        MainMenuController.Current.CloseMainMenu();
    }

    public void StartMemory()
    {
        MemoryControler.Instance.StartGame(false);
        MainMenuController.Current.CloseMainMenu();
    }

    //INTERACTION OBJECTS

    public void ToggleInteractionObjects()
    {
        interactionObjects = !interactionObjects;
        interactObjCheck.SetActive(interactionObjects);
    }

    //Modify state without toggling the state (used when entering/leaving zone)
    public void SetInteractionObjects(bool value)
    {
        // Unlike ToggleInteractionObjects, this writes the given value, so repeated calls with the
        // same value change nothing.
        interactionObjects = value;
        interactObjCheck.SetActive(value);
    }
}
