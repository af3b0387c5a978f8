using UnityEngine;

public class ZoneControler : MonoBehaviour
{
    public string Name; //String de la zone

    public GameObject Key; // La clé que le joueur doit ramasser le gameobject
    [Tooltip("Points nécessaires pour lancer le jeu kim correspondant et débloquer la porte.")]
    public int needingPoints = 50;
    [Tooltip("Nombre points cumulés par ce joueur dans cette piece.")]
    public int currentPoints;
    [Tooltip("Nombre maximale de points disponibles dans cette piece.")]
    public int maxPoints = 50;

    [Tooltip("Cette objet sera dévérouillé une fois la pièce validée.")]
    [HideInInspector] public bool Valide;// les bool si la zone a été faite
    public EX_Interaction Door; // La porte de la zone

    [Tooltip("Le défi qui sera lancé pour débloquer la pièce suivante")]
    public enum Challenge{KimIntegre, KimAjoute, KimRetire, KimMelange, TriLettre, TriTaille, TriFamille, triPair, Memory}
    public Challenge challenge;

    public ZoneControler nextZone;

    /// <summary>
    /// Shows the key only while the zone is not yet validated. A zone with no key assigned does
    /// nothing here.
    /// </summary>
    public void ActiveKey()
    {
        if (Key == null)
        {
            return;
        }

        if (!Valide)
        {
            Key.SetActive(true);
        }
    }
    /// <summary>
    /// The body runs once, because Valide stays true afterwards. Door, Key and the three singletons
    /// must be set, or this throws.
    /// </summary>
    public void ZoneValidation() //L'objet a été pris
    {
        if (!Valide)
        {
            Valide = true; //bool devient vrais donc cet objet ne peut plus etre modifié
            Door.locked = false; //La porte se dévérouille
            GameManager.Instance.lastUnlockedZone = nextZone; // La prochaine zone sera actualisée
            Key.SetActive(false); //On désactive la clé
            BottomPanel.Instance.UnlockChallenge(challenge);

            KeyPanel.Instance.UnlockedKey();
        }
    }

    /// <summary>
    /// Uses &lt;=, so with needingPoints 50 the key appears on the 50th point. Every later point
    /// calls ActiveKey again.
    /// </summary>
    public void IncrementScore()//Augmentation de la traduction des points cumulés par ce joueur dans cette piece
    {
        currentPoints++;
        InterfaceManager.Instance.ActualizeScoreInterface();
        if (needingPoints <= currentPoints)
        {
            ActiveKey();
        }
    }
    /// <summary>
    /// Clamped at zero, so losing 3 with 2 points leaves 0. Losing points never hides a key already
    /// shown.
    /// </summary>
    public void DecrementScore(int amount = 1)
    {
        currentPoints -= amount;

        if (currentPoints < 0)
        {
            currentPoints = 0;
        }
        InterfaceManager.Instance.ActualizeScoreInterface();
    }
    /// <summary>
    /// Only the maximum grows; currentPoints is never capped by it.
    /// </summary>
    public void IncrementMaxScore(int score)
    {
        maxPoints += score;
    }
}
