using TMPro;
using UnityEngine;

public class ValidationPopUp : MonoBehaviour
{
	public TextMeshProUGUI unlockText;
	public static ValidationPopUp Instance;

	private void Awake()
	{
		Instance = this;
		// Hiding here keeps the popup closed at start with Instance already set; Awake runs only
		// if the object starts active.
		gameObject.SetActive(false);
	}

	private void OnDestroy()
	{
		Instance = null;
	}

	public void Open()
	{
		if (GameManager.Instance.lastUnlockedZone != null)
		{
			// The next-zone line below is added only when this zone has a nextZone.
			unlockText.text = "Vous avez terminé la zone " + GameManager.Instance.lastUnlockedZone.Name;
			if (GameManager.Instance.lastUnlockedZone.nextZone != null)
			{
				unlockText.text += "\nVous avez débloqué la zone " + GameManager.Instance.lastUnlockedZone.nextZone.Name;
			}
		}
		else
		{
			// Emptying the text stops an earlier Open's message from reappearing.
			unlockText.text = "";
		}
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
