/*
 * Screen-space label that follows one EX_Interaction: Initialize binds it and fills the name and
 * open or close text, Update keeps it over the object's world position via the main camera,
 * Execute triggers the bound interaction, and Close unbinds and hides it.
 */
using UnityEngine;
using TMPro;

public class Token : MonoBehaviour
{
    EX_Interaction interaction;
    public static Token instance;
    [SerializeField] public TextMeshProUGUI nameT;
    [SerializeField] public TextMeshProUGUI interactT;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (interaction != null)
        {
            transform.position = Camera.main.WorldToScreenPoint(interaction.gameObject.transform.position);
        }
    }

    public void Initialize(EX_Interaction interact)
    {
        // Rebinding the same interaction returns early without refreshing the text; binding a
        // different one first clears the token reference on the previous interaction.
        if (interact == interaction)
            return;

        else if (interaction != null)
            interaction.token = null;

        interaction = interact;

        if (!gameObject.activeSelf)
            gameObject.SetActive(true);

        nameT.text = interact.Name;
        interactT.text = interact.opened ? "Fermer" : "Ouvrir";
    }

    public void Close()
    {
        interaction = null;
        gameObject.SetActive(false);
    }

    public void Execute()
    {
        if (interaction != null)
            interaction.TriggerEvent();
    }
}
