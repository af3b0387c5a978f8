/*
 * UI entry for one level option: AttributeButton fills it from a GameLevelInfos and shows it,
 * clicking reports its index to LevelSelectionController and tints the background, and
 * UnselectButton or DisableButton reset or hide it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelSelectionButton : MonoBehaviour
{
    [SerializeField] Image difficultyImage;
    [SerializeField] Image backImage;
    [SerializeField] TextMeshProUGUI difficultyText;
    [SerializeField] TextMeshProUGUI gameNumberText;
    [SerializeField] GameObject validationIcon;
    [SerializeField] Color selectedColor;
    /// <summary>
    /// Zero-based index of this option, kept for SelectButton.
    /// </summary>
    int optionIndex;

    public void AttributeButton(GameLevelInfos levelInfo, int optionIndex, int maxOptions)
    {
        this.optionIndex = optionIndex;
        // Reset to white so a selection tint from an earlier assignment does not linger.
        backImage.color = Color.white;
        difficultyText.text = (optionIndex + 1).ToString();
        gameNumberText.text = levelInfo.victories.ToString() + " / " + levelInfo.gameNumber.ToString();
        validationIcon.gameObject.SetActive(levelInfo.validation);
        // Colour follows the option's position in the list: with maxOptions 4, indices 0 to 3 give
        // 0, 0.25, 0.5 and 0.75, so green, green, yellow, red.
        float percent = optionIndex / (float)maxOptions;
        if (percent < 0.33f)
        {
            difficultyImage.color = Color.green;
        }
        else if (percent < 0.67f)
        {
            difficultyImage.color = Color.yellow;
        }
        else
        {
            difficultyImage.color = Color.red;
        }
        gameObject.SetActive(true);
    }

    public void SelectButton()
    {
        LevelSelectionController.Instance.SelectOption(optionIndex);
        backImage.color = selectedColor;
    }

    public void UnselectButton()
    {
        backImage.color = Color.white;
    }

    public void DisableButton()
    {
        gameObject.SetActive(false);
    }
}
