/*
 * Single-instance gauge that fills an image to a proportion and slides an indicator along x.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreGauge : MonoBehaviour
{
    private static ScoreGauge instance;
    [SerializeField] private Image gauge;
    [SerializeField] private RectTransform indicatorTr;

    public static ScoreGauge Instance => instance;

    private void Awake()
    {
        instance = this;
    }

    public void FillGauge(float proportion)
    {
        gauge.fillAmount = proportion;
    }

    public void SetIndicatorPosition(float proportion)
    {
        // Proportion 1 places the indicator at x 810 and 0.5 at 405; y stays at −35.
        indicatorTr.anchoredPosition = new Vector3(proportion * 810, -35, 0);
    }
}
