/*
 * Logs and fires a fixed trigger on the assigned Animator each time a Player-tagged collider
 * enters.
 */
using UnityEngine;

public class EX24_Porte : MonoBehaviour
{
    public Animator anime;
    

    //To Activate //
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Player");
            anime.SetTrigger("EX24_Interaction");
        }
    }
}
