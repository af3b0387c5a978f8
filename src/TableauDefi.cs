/*
 * Once its linked zone is validated, Interaction starts that zone's challenge with the flag false.
 */
using UnityEngine;

public class TableauDefi : MonoBehaviour
{
    public ZoneControler zoneControler;

    public void Interaction()
    {
        if (zoneControler.Valide)
        {
            InterfaceManager.Instance.StartChallenge(zoneControler.challenge, false);
        }
    }
}
