/*
 * Shows a panel with the given body text, and hides it again on Close.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class InfoPanel : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI corpusT;

    public void Open(string text)
    {
        corpusT.text = text;

        gameObject.SetActive(true);
    }
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
