/*
 * Describes a clickable object with a picture, a name, a sound and a set of category IDs, where -1
 * marks a category the object does not use. On Start it adds its possible score to the zone chosen
 * by LieuID.
 */
using UnityEngine;

public class InteractableObject : MonoBehaviour
{
    public Sprite Image;
    public string Name;
    public AudioClip Audio;

    public int ObjetID;
    public int FonctionID;
    public int QuandID;
    public int MatiereID;
    public int ElementID;
    public int LieuID;
    public int TailleID;
    public int FamilleID;

    [HideInInspector]
    public bool AlreadyInteracted;
    public int PreviousScore;

    private void Start()
    {
        GetZone().IncrementMaxScore(GetMaxScore());
    }

    public ZoneControler GetZone()
    {
        return QuestionDataBase.Instance.zones[LieuID];
    }

    public int GetMaxScore()
    {
        int score = 0;
        // Each category whose ID is not -1 gives one point; with TailleID and FamilleID at -1 and
        // the rest set, the result is 6.
        if (ObjetID != -1)
        {
            score++;
        }
        if (FonctionID != -1)
        {
            score++;
        }
        if (QuandID != -1)
        {
            score++;
        }
        if (MatiereID != -1)
        {
            score++;
        }
        if (ElementID != -1)
        {
            score++;
        }
        if (LieuID != -1)
        {
            score++;
        }
        if (TailleID != -1)
        {
            score++;
        }
        if (FamilleID != -1)
        {
            score++;
        }

        return score;
    }
}
