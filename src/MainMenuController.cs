/*
 * Controls the in-game menu, which is this GameObject itself. Awake records it as the singleton
 * and hides it. Opening the menu shows it with the hub panel, and OpenMenu keeps only one
 * MainMenuPanel open at a time. The controller also reloads the MainMenu scene and quits the
 * application.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
    private static MainMenuController current = null; 
    public static MainMenuController Current { get { return current; } }

    private MainMenuPanel currentOpenPanel = null;
    [SerializeField] private MainMenuHub hubPanel = null;
    [SerializeField] private ChallengeManager challengesPanel = null; 

    private void Awake()
    {
        current = this;
        gameObject.SetActive(false);
    }

    public void OnDestroy()
    {
        current = null;
    }

    private void OpenMenu(MainMenuPanel menu)
    {
        // Closes the previously shown panel so switching between hub and challenges never leaves
        // two panels open; it is null on the very first opening.
        if (currentOpenPanel != null)
        {
            currentOpenPanel.Close();
        }

        menu.Open();
        currentOpenPanel = menu;
    }

    public void ToggleMainMenu()
    {
        if (gameObject.activeSelf)
        {
            CloseMainMenu();
        }
        else
        {
            OpenMainMenu();
        }
    }

    public void OpenMainMenu()
    {
        gameObject.SetActive(true);
        OpenHub();
    }

    public void CloseMainMenu()
    {
        gameObject.SetActive(false);
    }

    public void OpenHub()
    {
        OpenMenu(hubPanel);
    }

    public void OpenChallenges()
    {
        OpenMenu(challengesPanel);
    }

    public void GoBackMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void QuitApplication()
    {
        Application.Quit();
    }
}
