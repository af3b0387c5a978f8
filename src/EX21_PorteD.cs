/*
 * When a Player-tagged collider enters this trigger, logs it and sets a fixed trigger on the
 * assigned Animator.
 */
using UnityEngine;

public class EX21_PorteD : MonoBehaviour
{
    public Animator anime;
    

    //To Activate //
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Player");
            anime.SetTrigger("EX_21_PorteG_Interaction");
        }
    }
}
