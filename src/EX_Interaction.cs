/*
 * Lets the player operate an animated object through the shared Token. Entering the trigger while
 * unlocked hands this object to Token.instance. TriggerEvent flips the opened flag and fires the
 * configured trigger. Leaving closes the token and releases it, but only if this object acquired
 * it on entry.
 */
using UnityEngine;

public class EX_Interaction : MonoBehaviour
{
    public Animator anime;

    public string TriggerName = "InteractionArmoireMirroir";
    public string Name;


    public bool opened;
    public bool locked;
    public Token token;

    //To Activate //
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !locked)
        {
            token = Token.instance;
            token.Initialize(this);
        }
    }

    public void TriggerEvent ()
    {
        opened = !opened;
        anime.SetTrigger(TriggerName);
    }

    //To Activate //
    private void OnTriggerExit(Collider other)
    {
        Debug.Log("Exit " + gameObject);
        if (other.tag == "Player" && token!=null)
        {
            token.Close();
            token = null;
        }

    }
}
