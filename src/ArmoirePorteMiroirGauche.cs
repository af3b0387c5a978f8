/*
 * Sets a fixed trigger on the assigned Animator whenever a collider tagged Player enters this
 * object's trigger collider.
 */
using UnityEngine;

public class ArmoirePorteMiroirGauche : MonoBehaviour
{
    public Animator anime;
    public string TriggerName = "InteractionArmoireMirroir";

    //To Activate //
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            anime.SetTrigger("InteractionArmoireMirroir");
        }
    }
}
