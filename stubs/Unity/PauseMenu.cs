// Stand-in for the PauseMenu script of Unity's standard assets, not that script: MenuOff leaves the
// pause, with time running again and its menu hidden.
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public void MenuOff()
    {
        Time.timeScale = 1f;
        gameObject.SetActive(false);
    }
}
