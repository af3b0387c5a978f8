/*
 * Turns a left mouse click on the world into an interaction. It casts a ray from the main camera
 * through the cursor and, depending on the hit object's tag, sends the object to the detection UI,
 * to the current game, or to a challenge board. Clicks are skipped while the interface manager
 * reports a hovered element or an open menu.
 */
using UnityEngine;

public class Detector : MonoBehaviour
{
    public LayerMask mask;
    // Update is called once per frame
    private void Update()
    {
        // Toute la gestion des clics sur les objets.
        if (Input.GetMouseButtonDown(0) && InterfaceManager.Instance.MouseOver == null && InterfaceManager.Instance.OpenMenu == null)
        {
            Debug.Log("Raycast");
            RaycastHit raycast;
            // Only colliders on layers in mask are hit, at any distance.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycast, Mathf.Infinity, mask))
            {
                Debug.Log(raycast);
                if (raycast.collider)
                {
                    if (raycast.collider.gameObject.tag == "Interactable")
                    {
                        InteractableObject interactable = raycast.collider.gameObject.GetComponent<InteractableObject>();
                        // Exploration mode also needs ChallengeManager.interactionObjects; Tri mode
                        // passes the object to the current game.
                        if (GameManager.Instance.gameplay == GameManager.GameplayType.Exploration && ChallengeManager.interactionObjects)
                        {
                            DetectionUI.Instance.set(interactable);
                        }
                        else if (GameManager.Instance.gameplay == GameManager.GameplayType.Tri)
                        {
                            Debug.Log(raycast.collider.gameObject);
                            GameManager.Instance.currentGame.SelectInteractableObject(interactable);
                        }

                    }
                    else if (raycast.collider.gameObject.tag == "Defi")
                    {
                        // Objects tagged Defi are handled by their TableauDefi component's
                        // Interaction.
                        raycast.collider.gameObject.GetComponent<TableauDefi>().Interaction();
                    }
                }
            }
        }
    }
}
