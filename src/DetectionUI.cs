/*
 * Runs a quiz on one interactable object. set opens the panel, resets the run score and takes the
 * object's earlier score back out of its zone. DisplayQuestion and NextQuestion then step through
 * the QuestionType values in declaration order. Each question puts the correct entry from
 * QuestionDataBase in a random answer slot and fills the other slots with random non-empty
 * entries. SelectSolution adds a zone point when the clicked slot matches solution and moves on
 * either way. After the last type, Close stores the run's score as the object's PreviousScore, so
 * replaying an object replaces its contribution instead of adding to it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DetectionUI : Panel
{
    [SerializeField] private InteractableObject selected;
    public TextMeshProUGUI NameT;
    public TextMeshProUGUI QuestionT;
    public TextMeshProUGUI CurScoreT;
    public Image Sprite;
    public TextMeshProUGUI[] AnswersT;

    /// <summary>
    /// Index in AnswersT of the slot holding the correct answer; SelectSolution compares the
    /// clicked slot against it.
    /// </summary>
    private int solution;

    public GameObject BadAnswer;
    public GameObject[] StarsIc;

    public enum QuestionType { Objet, Fonction, Quand, Matiere, Element, Lieu, Taille, Famille }

    private QuestionType curQuestion;

    private int curScore;

    public static DetectionUI Instance;

    [SerializeField] private AudioSource audioSource;

    private void Awake()
    {
        Instance = this;

        // Hides the panel at startup; selected is still unset here, so no score is written back.
        Close();
    }

    public void set(InteractableObject obj)
    {
        // A second object clicked while the quiz is open is ignored.
        if (gameObject.activeSelf)
            return;

        selected = obj;
        // Withdraws the points this object gave on a previous run, and Close later stores the new
        // count. Example: with PreviousScore 5 the zone loses 5, then three correct answers add 3
        // back.
        selected.GetZone().DecrementScore(obj.PreviousScore);
        CurScoreT.text = ("0 / 7");
        curScore = 0;

        obj.AlreadyInteracted = true;
        Player.CanMove = false;

        curQuestion = QuestionType.Objet;
        NameT.text = "";
        Sprite.sprite = obj.Image;
        ActualizeStars();

        DisplayQuestion();

        gameObject.SetActive(true);
        // Close stops the coroutine that hides BadAnswer, so it is hidden here in case a run ended
        // while it showed.
        BadAnswer.SetActive(false);
    }

    public void DisplayQuestion()
    {
        List<string> strings = null;
        int ID = 0;

        switch (curQuestion)
        {
            case QuestionType.Objet:
                QuestionT.text = QuestionDataBase.Instance.QuestionObjet;
                strings = QuestionDataBase.Instance.ReponseObjet.ToList();
                ID = selected.ObjetID;
                break;
            case QuestionType.Fonction:
                QuestionT.text = QuestionDataBase.Instance.QuestionFonction;
                strings = QuestionDataBase.Instance.ReponseFonction.ToList();
                ID = selected.FonctionID;
                break;
            case QuestionType.Quand:
                QuestionT.text = QuestionDataBase.Instance.QuestionQuand;
                strings = QuestionDataBase.Instance.ReponseQuand.ToList();
                ID = selected.QuandID;
                break;
            case QuestionType.Matiere:
                QuestionT.text = QuestionDataBase.Instance.QuestionMatiere;
                strings = QuestionDataBase.Instance.ReponseMatiere.ToList();
                ID = selected.MatiereID;
                break;
            case QuestionType.Element:
                QuestionT.text = QuestionDataBase.Instance.QuestionElement;
                strings = QuestionDataBase.Instance.ReponseElement.ToList();
                ID = selected.ElementID;
                break;
            case QuestionType.Lieu:
                QuestionT.text = QuestionDataBase.Instance.QuestionLieu;
                strings = QuestionDataBase.Instance.ReponseLieu.ToList();
                ID = selected.LieuID;
                break;
            case QuestionType.Taille:
                QuestionT.text = QuestionDataBase.Instance.QuestionTaille;
                strings = QuestionDataBase.Instance.ReponseTaille.ToList();
                ID = selected.TailleID;
                break;
            case QuestionType.Famille:
                QuestionT.text = QuestionDataBase.Instance.QuestionFamille;
                strings = QuestionDataBase.Instance.ReponseFamille.ToList();
                ID = selected.FamilleID;
                break;
        }

        // A negative ID marks a category with no answer for this object, so it is skipped without
        // showing a question.
        if(ID < 0)
        {
            NextQuestion();
            return;
        }

        // The int overload excludes the upper bound, so the correct answer lands in slot 0, 1 or
        // 2.
        solution = Random.Range(0, 3);

        AnswersT[solution].text = strings[ID];
        // Removing the correct entry first keeps it from being drawn again as a distractor, and
        // removing each drawn entry keeps distractors from repeating.
        strings.RemoveAt(ID);

        for (int i = 0; i < AnswersT.Length; i++)
        {
            if (i != solution)
            {
                int rId = Random.Range(0, strings.Count);
                string s = strings[rId];
                // Null or empty entries are dropped from the copy and another one is drawn.
                while(s == null || s == "")
                {
                    strings.RemoveAt(rId);
                    rId = Random.Range(0, strings.Count);
                    s = strings[rId];
                }
                AnswersT[i].text = strings[rId];
                strings.RemoveAt(rId);
            }
        }
    }

    public void SelectSolution(int ID)
    {
        if(ID == solution)
        {
            selected.GetZone().IncrementScore();

            curScore++;
            NextQuestion();
            CurScoreT.text = (curScore.ToString() + " / 7");
        }
        else
        {
            StartCoroutine(BadAnswerDisplay());
            NextQuestion();
        }
    }

    public void NextQuestion()
    {
        if(curQuestion == QuestionType.Objet)
        {
            // The object's name is revealed once the first question is over, whether it was
            // answered right, wrong or skipped.
            NameT.text = QuestionDataBase.Instance.ReponseObjet[selected.ObjetID];
        }

        if (curQuestion == QuestionType.Famille)
        {
            Close();
        }
        else
        {
            curQuestion++;
            DisplayQuestion();
        }
    }

    IEnumerator BadAnswerDisplay()
    {
        BadAnswer.SetActive(true);

        yield return new WaitForSeconds(1);

        BadAnswer.SetActive(false);
    }

    public void Close()
    {
        if (selected)
        {    
            selected.PreviousScore = curScore;
        }


        StopAllCoroutines();
        gameObject.SetActive(false);
        Player.CanMove = true;
    }

    void ActualizeStars()
    {
        for (int i = 0; i < StarsIc.Length; i++)
        {
            // Example: PreviousScore 3 lights stars 0, 1 and 2 and hides the rest.
            if(i < selected.PreviousScore)
            {
                StarsIc[i].SetActive(true);
            }     
            else
            {
                StarsIc[i].SetActive(false);
            }       
        }
    }

    public void PlaySound()
    {
        audioSource.clip = selected.Audio;
        audioSource.Play();
    }
}
