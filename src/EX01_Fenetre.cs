/*
 * Logs, then fires a fixed Animator trigger whenever a collider tagged Player enters this trigger
 * volume.
 */
using UnityEngine;

public class EX01_Fenetre : MonoBehaviour
{
    public Animator anime;


    //To Activate //
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Player");
            anime.SetTrigger("EX1_Fenetre");
        }
    }
}
