/*
 * Central per-scene singleton holding the player's score, the current zone, the single carried
 * object and the gameplay mode, and refreshing the score and inventory UI through InterfaceManager
 * when these change. Awake publishes the instance for other components, and Start then calls
 * ChallengeManager to set up interaction objects unless free mode is on. FreeMode is static so a
 * menu in another scene can set it before this scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    /// <summary>
    /// Static so it survives the scene load; the main menu sets it before loading, and Start reads
    /// it.
    /// </summary>
    public static bool FreeMode = false;
    public enum GameplayType { Exploration, Tri };

    //Zone
    public ZoneControler currentZone;
    public ZoneControler lastUnlockedZone;

    //Gameplay
    public int Score = 0;
    public GameplayType gameplay = GameplayType.Exploration;
    public SceneGame currentGame;

    //Select and Inventory
    public InteractableObject stockedObject;

    //Inventory UI
    public Image inventoryIc;
    public TextMeshProUGUI inventoryName;
    public GameObject gameValidationButton;

    public void Awake()
    {
        // Set in Awake so that other scripts can use Instance from their own Start methods.
        Instance = this;
        Debug.Log("Initialize Dorel est merveilleux");
    }

    public void Start()
    {
        if (!FreeMode)
        {
            ChallengeManager.Instance.SetInteractionObjects(true);
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            MainMenuController.Current.ToggleMainMenu();
    }

    public void IncrementScore()
    {
        Score++;
        InterfaceManager.Instance.ActualizeScoreInterface();
        // Reaching the zone's threshold unlocks its key; with needingPoints 3 the third increment
        // calls ActiveKey, and every later increment calls it again.
        if (currentZone.needingPoints <= Score)
        {
            currentZone.ActiveKey();
        }
    }

    public void DecrementScore(int amount = 1)
    {
        Score -= amount;
        // Clamped so the score never goes negative, e.g. a score of 1 minus 3 gives 0.
        if (Score < 0) Score = 0;
        InterfaceManager.Instance.ActualizeScoreInterface();
    }

    public void AddObjectInInventory(InteractableObject obj)
    {
        // Hides the picked object in the scene; only one object is held, so a new pick overwrites
        // stockedObject.
        obj.gameObject.SetActive(false);
        stockedObject = obj;
        inventoryIc.sprite = obj.Image;
        inventoryIc.gameObject.SetActive(true);
        if (obj.name != null)
        {
            inventoryName.text = obj.Name;
        }
    }

    public void RemoveObjectInInventory()
    {
        inventoryName.text = "";
        stockedObject = null;
        inventoryIc.gameObject.SetActive(false);
    }

    public void ChangeZone(ZoneControler zone)
    {
        currentZone = zone;
        // Rebuilds the score display for the new zone; Score itself is left unchanged.
        InterfaceManager.Instance.InitializeScoreInterface(currentZone);
    }

    public void EnableGameValidationButton(bool value)
    {
        gameValidationButton.SetActive(value);
    }

    public void Validation()
    {
        // Delegates the check to the running mini-game, then hides the button until
        // EnableGameValidationButton shows it again.
        currentGame.Validation();
        gameValidationButton.SetActive(false);
    }
}
