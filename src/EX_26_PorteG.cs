/*
 * Whenever a collider tagged Player enters this trigger, logs it and sets a fixed trigger on the
 * assigned Animator.
 */
using UnityEngine;

public class EX_26_PorteG : MonoBehaviour
{
    public Animator anime;
    

    //To Activate //
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Player");
            anime.SetTrigger("EX_26_PorteG_Interaction");
        }
    }
}
