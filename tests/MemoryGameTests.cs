/*
 * xUnit tests for the memory card game, each dealt with four cards by StartFourCards. On reads the
 * object behind a card, and Other picks a card from 2 to 4 whose object differs from card 1's. The
 * tests check that matched pairs win, that a mismatched pair turns back after a delay, and that a
 * repeated click or a third click is ignored.
 */
using System.IO;
using System.Linq;
using Xunit;

public class MemoryGameTests
{
    readonly StringWriter log = new StringWriter();

    /// <summary>Starts the memory game from the menu and deals four cards.</summary>
    Game StartFourCards()
    {
        Game game = Play.StartChallenge(log, "Memory");
        // The deal starts at eight cards and two Moins clicks bring it down to four.
        Assert.Equal("8", game.Text("Nombre"));
        game.Run("click Moins");
        game.Run("click Moins");
        game.Run("click Valider");
        return game;
    }

    /// <summary>
    /// Reads the object held by card N, so tests can find pairs without looking at sprites.
    /// </summary>
    static InteractableObject On(Game game, int card) => game.Get<MemoryCard>("Carte" + card).Object;

    static bool FaceUp(int card) => Play.Shown("Carte" + card + "/Recto");

    /// <summary>A card, by number, whose object differs from the first card's.</summary>
    static int Other(Game game) => Enumerable.Range(2, 3).First(i => On(game, i) != On(game, 1));

    [Fact]
    public void FindingEveryPairWins()
    {
        Game game = StartFourCards();
        Assert.False(Play.Shown("NombreCartes") || Play.Shown("Carte5"));
        // Four cards with two distinct objects means exactly one of cards 2 to 4 matches card 1
        // and the other two form the second pair.
        Assert.Equal(2, Enumerable.Range(1, 4).Select(i => On(game, i)).Distinct().Count());
        int match = Enumerable.Range(2, 3).First(i => On(game, i) == On(game, 1));
        int[] rest = Enumerable.Range(2, 3).Where(i => i != match).ToArray();
        game.Run("click Carte1");
        game.Run("click Carte" + match);
        // A single found pair does not end the game.
        Assert.False(Play.Shown("FinDefi"));
        game.Run("click Carte" + rest[0]);
        game.Run("click Carte" + rest[1]);
        Assert.True(Enumerable.Range(1, 4).All(FaceUp));
        Assert.StartsWith("Gagné", game.Text("Resultat"));
    }

    [Fact]
    public void DifferentCardsTurnBackAfterTheDelay()
    {
        Game game = StartFourCards();
        int other = Other(game);
        game.Run("click Carte1");
        game.Run("click Carte" + other);
        game.Run("wait 0.5");
        // At half a second the mismatched pair is still face up; by 1.5 seconds both cards are
        // face down again.
        Assert.True(FaceUp(1) && FaceUp(other));
        game.Run("wait 1");
        Assert.False(FaceUp(1) || FaceUp(other));
        Assert.False(Play.Shown("FinDefi"));
    }

    [Fact]
    public void ASameCardTwiceOrAThirdCardIsIgnored()
    {
        Game game = StartFourCards();
        int other = Other(game);
        int third = Enumerable.Range(2, 3).First(i => i != other);
        game.Run("click Carte1");
        // The second click on card 1 is ignored, so other becomes the second card turned.
        game.Run("click Carte1");
        game.Run("click Carte" + other);
        game.Run("click Carte" + third);
        // A third card clicked while a mismatched pair is showing stays face down.
        Assert.False(FaceUp(third));
        game.Run("wait 1.5");
        Assert.DoesNotContain(Enumerable.Range(1, 4), FaceUp);
    }
}
