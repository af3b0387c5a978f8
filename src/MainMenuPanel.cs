using UnityEngine;

/// <summary>
/// One panel of the in-game menu; MainMenuController opens one at a time. It stays a plain
/// MonoBehaviour, not a Panel, so that closing it never clears InterfaceManager.OpenMenu.
/// </summary>
public class MainMenuPanel : MonoBehaviour
{
    [SerializeField] private GameObject panel;

    public void Open()
    {
        panel.SetActive(true);
    }

    public void Close()
    {
        panel.SetActive(false);
    }
}
