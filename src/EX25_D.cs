/*
 * Sets a fixed Animator trigger and logs whenever a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class EX25_D : MonoBehaviour
{
    public Animator anime;


    //To Activate //
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Player");
            anime.SetTrigger("EX25_D");
        }
    }
}
