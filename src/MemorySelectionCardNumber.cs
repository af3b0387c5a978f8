/*
 * Lets the player choose how many memory cards to play with, stepping the value up or down and
 * showing it, then starts the memory game with that number. The step buttons are disabled when the
 * value reaches its bounds.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MemorySelectionCardNumber : MonoBehaviour
{
    [SerializeField] private int minimalNumber = 2;
    [SerializeField] private int maximalNumber = 12;
    [SerializeField] private int stepSize = 2;
    [SerializeField] private int defaultNumber = 8;

    [SerializeField] private TextMeshProUGUI numberT;

    [SerializeField] private UnityEngine.UI.Button decreaseButton;
    [SerializeField] private UnityEngine.UI.Button increaseButton;

    private int currentNumber;

    

    public void Initialize()
    {
        // Resets to defaultNumber, which is 8 unless changed in the Inspector.
        SetValue(defaultNumber);
    }

    // ###### Button Events ######

    public void IncreaseValue()
    {
        SetValue(currentNumber + stepSize);
    }
    public void DecreaseValue()
    {
        SetValue(currentNumber - stepSize);
    }

    public void Validation()
    {
        MemoryControler.Instance.Initialize(currentNumber);
    }

    // ############ Utility ############

    public void SetValue(int number)
    {
        currentNumber = number;
        numberT.text = currentNumber.ToString();
        // With the defaults, three decreases from 8 reach 2 and disable the decrease button; two
        // increases reach 12 and disable the increase button.
        if (number <= minimalNumber)
        {
            number = minimalNumber;
            decreaseButton.interactable = false;
        }
        else if (!decreaseButton.interactable)
        {
            decreaseButton.interactable = true;
        }
        if (number >= maximalNumber)
        {
            number = maximalNumber;
            increaseButton.interactable = false;
        }
        else if (!increaseButton.interactable)
        {
            increaseButton.interactable = true;
        }
    }



}
