/*
 * On entry of a collider tagged Player, logs it and fires a fixed trigger on the Animator.
 */
using UnityEngine;

public class EX_26_PorteD : MonoBehaviour
{
    public Animator anime;
    

    //To Activate //
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Player");
            anime.SetTrigger("EX_26_D");
        }
    }
}
