/*
 * Acts as the shared UI entry point. It draws the current zone's score on the ScoreGauge and the
 * score label, and it routes a zone challenge to the minigame controller that runs it. Instance is
 * set in Awake so other scripts can reach it. The first drawing happens in Start, which Unity runs
 * after all Awake calls.
 */
using UnityEngine;
using TMPro;

public class InterfaceManager : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI zoneT;
    public TextMeshProUGUI ScoreT;
    public static InterfaceManager Instance;
    public InterfaceObject MouseOver;

    [SerializeField] private GameObject bottom;
    public GameObject OpenMenu;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        InitializeScoreInterface(GameManager.Instance.currentZone);
    }

    public void InitializeScoreInterface(ZoneControler zone)
    {
        // The float casts avoid integer division: needingPoints 30 of maxPoints 50 gives 0.6,
        // where int division would give 0.
        ScoreGauge.Instance.SetIndicatorPosition((float)zone.needingPoints / (float)zone.maxPoints);
        ActualizeScoreInterface();
    }

    public void ActualizeScoreInterface()
    {
        // Reads GameManager's current zone rather than a passed zone. For example, 12 of 50 points
        // fills the gauge to 0.24 and the label shows the zone name followed by "12 / 50".
        ScoreGauge.Instance.FillGauge((float)GameManager.Instance.currentZone.currentPoints / (float)GameManager.Instance.currentZone.maxPoints);
        ScoreT.text = (GameManager.Instance.currentZone.Name + " " + GameManager.Instance.currentZone.currentPoints.ToString() + " / " + GameManager.Instance.currentZone.maxPoints.ToString());
    }

    public void StartChallenge(ZoneControler.Challenge challenge, bool initiatic)
    {
        // The Kim and Tri challenges each share one controller and differ only by mode. initiatic
        // is passed through unchanged, and a value with no case starts nothing.
        switch(challenge)
        {
            case ZoneControler.Challenge.KimIntegre:
                KIMGame.current.Initialize(KIMType.Integre,initiatic);
                break;
            case ZoneControler.Challenge.KimAjoute:
                KIMGame.current.Initialize(KIMType.Ajoute, initiatic);
                break;
            case ZoneControler.Challenge.KimRetire:
                KIMGame.current.Initialize(KIMType.Retire, initiatic);
                break;
            case ZoneControler.Challenge.KimMelange:
                KIMGame.current.Initialize(KIMType.Melange, initiatic);
                break;

            case ZoneControler.Challenge.TriLettre:
                SCController.instance.Initialize(SCController.GameType.Letter, initiatic);
                break;
            case ZoneControler.Challenge.TriTaille:
                SCController.instance.Initialize(SCController.GameType.Size, initiatic);
                break;
            case ZoneControler.Challenge.TriFamille:
                SCController.instance.Initialize(SCController.GameType.Familly, initiatic);
                break;

            case ZoneControler.Challenge.triPair:
                PairsGameController.Instance.StartGame(initiatic);
                break;
            case ZoneControler.Challenge.Memory:
                MemoryControler.Instance.StartGame(initiatic);
                break;

        }
    }
}
