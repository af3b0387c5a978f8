/*
 * Drives a bottom UI panel that holds one unlockable button per challenge. Outside free mode,
 * Start hides every challenge button and the main challenge button, and UnlockChallenge reveals
 * them one at a time. TogglePanel flips an open flag and fires the matching Open or Close animator
 * trigger.
 */
using UnityEngine;

public class BottomPanel : MonoBehaviour
{
    [SerializeField] private GameObject challengeButton;
    [SerializeField] private GameObject[] buttons;
    [SerializeField] private Animator animator;

    private bool isOpen;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no panel exists.
    /// </summary>
    public static BottomPanel Instance;

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        Instance = null;
    }

    private void Start()
    {
        if (!GameManager.FreeMode)
        {
            challengeButton.SetActive(false);

            foreach (GameObject button in buttons)
            {
                button.SetActive(false);
            }
        }
    }

    public void UnlockChallenge(ZoneControler.Challenge challenge)
    {
        // The challenge enum value is used directly as an array index, so buttons must follow the
        // enum's order.
        buttons[(int)challenge].SetActive(true);

        if (!challengeButton.activeSelf)
        {
            challengeButton.SetActive(true); 
        }
    }

    public void TogglePanel()
    {
        isOpen = !isOpen;

        if (isOpen)
        {
            animator.SetTrigger("Open");
        }
        else
        {
            animator.SetTrigger("Close");
        }
    }
}
