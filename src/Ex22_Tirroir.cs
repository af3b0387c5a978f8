/*
 * Logs and fires a fixed trigger on the assigned Animator when a Player-tagged collider enters
 * this trigger.
 */
using UnityEngine;

public class Ex22_Tirroir : MonoBehaviour
{
    public Animator anime;
    

    //To Activate //
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Player");
            anime.SetTrigger("EX22_Tirroir");
        }
    }
}
