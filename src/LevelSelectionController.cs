using UnityEngine;
using TMPro;

/// <summary>
/// Level choice of a challenge: one button per level of its GameScoring; the confirm button hands
/// the chosen level to the caller.
/// </summary>
public class LevelSelectionController : MonoBehaviour
{
    public static LevelSelectionController Instance;

    [SerializeField] private TextMeshProUGUI challengeNameT;
    [SerializeField] private LevelSelectionButton[] buttons;

    private ILevelSelectionControler caller;
    private int selectedOption = -1;

    private void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        Instance = null;
    }

    public void Open(GameScoring scoring, ILevelSelectionControler caller)
    {
        this.caller = caller;
        selectedOption = -1;
        challengeNameT.text = scoring.ChallengeName;

        for (int i = 0; i < buttons.Length; i++)
        {
            if (i < scoring.LevelInfos.Length)
            {
                buttons[i].AttributeButton(scoring.LevelInfos[i], i, scoring.LevelInfos.Length);
            }
            else
            {
                buttons[i].DisableButton();
            }
        }

        gameObject.SetActive(true);
    }

    public void SelectOption(int optionIndex)
    {
        selectedOption = optionIndex;

        for (int i = 0; i < buttons.Length; i++)
        {
            if (i != optionIndex)
            {
                buttons[i].UnselectButton();
            }
        }
    }

    /// <summary>
    /// Does nothing while no level is picked.
    /// </summary>
    public void Confirm()
    {
        if (selectedOption < 0)
        {
            return;
        }

        gameObject.SetActive(false);
        caller.SelectLevel(selectedOption);
    }
}
