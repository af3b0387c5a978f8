using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class QuestionDataBase : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can read it only from Start onward. If two of these exist in
    /// a scene, the last one to wake wins.
    /// </summary>
    public static QuestionDataBase Instance;

    //Variable contenant les valeurs décrite dans FR:(Question)
    public string QuestionObjet;
    //Variable contenant les valeurs décrite dans FR:(Reponse)
    public string[] ReponseObjet;
    //Variable contenant les valeurs décrite dans FR:(Question)
    public string QuestionFonction;
    //Variable contenant les valeurs décrite dans FR:(Reponse)
    public string[] ReponseFonction;
    //Variable contenant les valeurs décrite dans FR:(Question)
    public string QuestionQuand;
    //Variable contenant les valeurs décrite dans FR:(Reponse)
    public string[] ReponseQuand;
    //Variable contenant les valeurs décrite dans FR:(Question)
    public string QuestionMatiere;
    //Variable contenant les valeurs décrite dans FR:(Reponse)
    public string[] ReponseMatiere;
    //Variable contenant les valeurs décrite dans FR:(Question)
    public string QuestionElement;
    //Variable contenant les valeurs décrite dans FR:(Reponse)
    public string[] ReponseElement;
    //Variable contenant les valeurs décrite dans FR:(Question)
    public string QuestionLieu;
    //Variable contenant les valeurs décrite dans FR:(Reponse)
    public string[] ReponseLieu;

    public ZoneControler[] zones;

    public string QuestionTaille;
    public string[] ReponseTaille;

    public string QuestionFamille;
    public string[] ReponseFamille;

    /// <summary>
    /// Default text only; a value saved in the Inspector replaces it.
    /// </summary>
    public string Questou = "Où se trouve-t-il ?";



    /// <summary>
    /// Filled in the Inspector. The property returns the array itself, so callers can still replace
    /// its elements.
    /// </summary>
    [SerializeField]
    private InteractableObject[] objects;
    public InteractableObject[] Objects => objects;

    private void Awake()
    {
        Instance = this; //On assigne cet instance a DBQuestion
    }
}
