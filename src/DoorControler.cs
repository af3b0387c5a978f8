/*
 * Logs and sets a fixed trigger on the assigned Animator when a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class DoorControler : MonoBehaviour
{
    public Animator anime;
    

    //To Activate //
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Player");
            anime.SetTrigger("EX04_PorteMaison");
        }
    }
}
