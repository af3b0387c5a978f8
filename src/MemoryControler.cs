/*
 * Runs a memory game inside the challenge flow: StartGame shows the card-count chooser, Initialize
 * deals cardNumber cards as shuffled pairs, and SelectCard turns cards two at a time. A matching
 * pair stays face up, while a mismatch is turned back by the TurnBack coroutine after returnDelay.
 * Once every dealt card is face up, Success hands the round to the end panel, and a restart calls
 * StartGame again with the same initiatic flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Jeu de memory : retourner les cartes deux par deux pour retrouver les paires d'objets.
/// </summary>
public class MemoryControler : ChallengePanel
{
    public static MemoryControler Instance;

    [SerializeField] private MemorySelectionCardNumber numberSelection;
    [SerializeField] private MemoryCard[] cards;
    /// <summary>
    /// Seconds two different cards stay face up before turning back.
    /// </summary>
    [SerializeField] private float returnDelay = 1f;

    /// <summary>
    /// Every card showing its face: the matched pairs plus the current try; its count reaching
    /// cardNumber is the win test.
    /// </summary>
    private List<MemoryCard> faceUpCards = new List<MemoryCard>();
    /// <summary>
    /// The cards turned this try, not yet matched.
    /// </summary>
    private List<MemoryCard> turnedCards = new List<MemoryCard>();
    private int cardNumber;


    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void StartGame(bool initiatic)
    {
        initiaticGame = initiatic;
        foreach (MemoryCard card in cards)
            card.gameObject.SetActive(false);

        numberSelection.gameObject.SetActive(true);
        numberSelection.Initialize();
        gameObject.SetActive(true);
    }

    public void Initialize(int cardNumber)
    {
        // Stops a TurnBack still waiting from the previous deal, which would otherwise flip cards
        // of the new one.
        StopAllCoroutines();
        this.cardNumber = cardNumber;
        faceUpCards.Clear();
        turnedCards.Clear();
        numberSelection.gameObject.SetActive(false);

        // Draws cardNumber / 2 distinct objects, then deals each twice at random places.
        InteractableObject[] objects = QuestionDataBase.Instance.Objects;
        List<InteractableObject> deck = new List<InteractableObject>();
        // Each accepted draw adds the object twice, and repeated draws are skipped; with
        // cardNumber 8 the deck ends as four distinct objects, two copies each.
        while (deck.Count < cardNumber)
        {
            InteractableObject obj = objects[UnityEngine.Random.Range(0, objects.Length)];
            if (!deck.Contains(obj))
            {
                deck.Add(obj);
                deck.Add(obj);
            }
        }

        for (int i = 0; i < cards.Length; i++)
        {
            cards[i].gameObject.SetActive(i < cardNumber);
            if (i < cardNumber)
            {
                // Each active card takes a random remaining deck entry, so the two copies land at
                // random positions.
                int j = UnityEngine.Random.Range(0, deck.Count);
                cards[i].Attribution(deck[j]);
                deck.RemoveAt(j);
                cards[i].DisplayVerso();
            }
        }
    }

    public void SelectCard(MemoryCard card)
    {
        // Ignores a card already showing, and any click while a mismatched pair waits to turn
        // back.
        if (faceUpCards.Contains(card) || turnedCards.Count >= 2)
            return;

        card.DisplayRecto();
        faceUpCards.Add(card);
        turnedCards.Add(card);
        if (turnedCards.Count < 2)
            return;

        if (turnedCards[0].Object == turnedCards[1].Object)
        {
            turnedCards.Clear();
            // Example: with 8 cards, the fourth match brings faceUpCards to 8 and wins.
            if (faceUpCards.Count == cardNumber)
                Success();
        }
        else
            StartCoroutine(TurnBack());
    }

    IEnumerator TurnBack()
    {
        yield return new WaitForSeconds(returnDelay);
        foreach (MemoryCard card in turnedCards)
        {
            card.DisplayVerso();
            faceUpCards.Remove(card);
        }
        turnedCards.Clear();
    }

    public override void Restart()
    {
        StartGame(initiaticGame);
    }
}
