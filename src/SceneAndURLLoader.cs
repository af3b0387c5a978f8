/*
 * Loads scenes or opens URLs; the PauseMenu is found among the children in Awake and switched off
 * before a scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour
{
    private PauseMenu m_PauseMenu;
    private void Awake()
    {
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }

    public void SceneLoad(string sceneName)
    {
        m_PauseMenu.MenuOff();
        SceneManager.LoadScene(sceneName);
    }

    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }

}
