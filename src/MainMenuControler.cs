/*
 * Menu actions: each launch button sets GameManager's static FreeMode flag and then loads the
 * configured game scene, and Exit quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenuControler : MonoBehaviour
{
    [SerializeField] string gameSceneName = "SampleScene";



    public void LaunchNormalGame()
    {
        GameManager.FreeMode = false;
        LaunchGame();
    }

    public void LaunchFreeMode()
    {
        GameManager.FreeMode = true;
        LaunchGame();
    }

    public void Exit()
    {
        Application.Quit();
    }

    void LaunchGame()
    {
        SceneManager.LoadScene(gameSceneName);
    }
}
