using UnityEngine;
using TMPro;

/// <summary>
/// Result of a round, with the buttons that hand on to the challenge: restart, quit and, after the
/// third failure in a row, pass.
/// </summary>
public class EndChallengePanel : MonoBehaviour
{
    public static EndChallengePanel Instance;

    [SerializeField] private TextMeshProUGUI resultT;
    [SerializeField] private GameObject passButton;

    private IChallenge challenge;
    private bool victory;

    private void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        Instance = null;
    }

    public void OpenPanel(IChallenge challenge, bool victory, bool thirdFailure)
    {
        this.challenge = challenge;
        this.victory = victory;
        resultT.text = victory ? "Gagné ! Bravo !" : "Perdu ! Essaie encore.";
        passButton.SetActive(thirdFailure);
        gameObject.SetActive(true);
    }

    public void Restart()
    {
        gameObject.SetActive(false);
        challenge.Restart();
    }

    public void Quit()
    {
        gameObject.SetActive(false);
        challenge.Quit(victory);
    }

    /// <summary>
    /// The challenge is then left as after a lost round.
    /// </summary>
    public void Pass()
    {
        gameObject.SetActive(false);
        challenge.Pass();
        challenge.Quit(false);
    }
}
