/*
 * xUnit tests that drive the KIM memorisation challenge the way a player would, through the Play
 * helpers. Each test opens the challenge from the in-game menu, picks a level, then lets PlayKim
 * memorise, pick and validate. It then checks the result text, the per-level round counter, the
 * validation mark, or the Passer button that appears after repeated losses. The tests also cover
 * leaving and reopening the challenge, which keeps the level counters.
 */
using System.IO;
using System.Linq;
using Xunit;

public class KimTests
{
    /// <summary>
    /// xUnit builds a new instance of the class for each test, so each test writes to its own empty
    /// log.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    [Fact]
    public void PickedLevelIsPlayedAndItsRoundsAreCounted()
    {
        Game game = Play.StartChallenge(log, "KimRetire");
        Assert.Equal("KIM Retiré", game.Text("NomDefi"));
        game.Run("click Confirmer");
        Assert.True(Play.Shown("Niveaux"));
        game.Run("click Niveau3");
        game.Run("click Confirmer");
        Assert.False(Play.Shown("Niveaux"));
        // Level 3 shows four objects to memorise, counted as the assets whose game objects are
        // active.
        Assert.Equal(4, KIMGame.current.assets.Count(a => a.gameObject.activeSelf));
        game.PlayKim(true);
        Assert.StartsWith("Gagné", game.Text("Resultat"));
        game.Run("click Recommencer");
        // After one won round the level reads 1 / 1; after a later loss it reads 1 / 2, so the
        // first number counts wins and the second counts rounds played.
        Assert.Equal("1 / 1", game.Text("Niveau3/Parties"));
        Assert.True(Play.Shown("Niveau3/Valide"));

        game.Run("click Niveau3");
        game.Run("click Confirmer");
        game.PlayKim(false);
        Assert.StartsWith("Perdu", game.Text("Resultat"));
        game.Run("click QuitterDefi");
        Assert.False(Play.Shown("KIM"));
        // Quitting after a loss leaves the first zone as the last unlocked one.
        Assert.Equal(QuestionDataBase.Instance.zones[0], GameManager.Instance.lastUnlockedZone);
        // The challenge is reopened from the menu to show that the counters outlived quitting.
        game.Run("key Escape");
        game.Run("click Defis");
        game.Run("click KimRetire");
        Assert.Equal("1 / 2", game.Text("Niveau3/Parties"));
        // After the loss the validation mark on level 3 is no longer shown.
        Assert.False(Play.Shown("Niveau3/Valide"));
    }

    [Fact]
    public void IntegreIsWonWithEveryMemorisedObject()
    {
        Game game = Play.StartChallenge(log, "KimIntegre");
        game.Run("click Niveau2");
        game.Run("click Confirmer");
        game.PlayKim(true);
        Assert.StartsWith("Gagné", game.Text("Resultat"));

        // Picks stop at the number of memorised objects.
        game.Run("click Recommencer");
        game.Run("click Niveau2");
        game.Run("click Confirmer");
        game.Run("click Valider");
        for (int i = 0; i < 10; i++)
            game.Run("click Choix" + i);
        // Selection2 shown with Selection3 hidden checks that clicks past the limit added no
        // further slot.
        Assert.True(Play.Shown("Selection2") && !Play.Shown("Selection3"));
    }

    [Fact]
    public void MelangeTakesAPickBackAndOffersThePassAfterTheThirdFailureInARow()
    {
        Game game = Play.StartChallenge(log, "KimMelange");
        game.Run("click Niveau1");
        game.Run("click Confirmer");
        game.Run("click Valider");
        game.Run("click Choix0");
        // A pick moves the choice into a selection slot and hides the choice, and clicking the
        // slot gives the choice back.
        Assert.True(Play.Shown("Selection0") && !Play.Shown("Choix0"));
        game.Run("click Selection0");
        Assert.True(!Play.Shown("Selection0") && Play.Shown("Choix0"));
        game.Run("click QuitterKim");
        game.Run("key Escape");
        game.Run("click Defis");
        game.Run("click KimMelange");
        for (int round = 1; round <= 3; round++)
        {
            if (round > 1)
                game.Run("click Recommencer");
            game.Run("click Niveau1");
            game.Run("click Confirmer");
            game.PlayKim(false);
            Assert.StartsWith("Perdu", game.Text("Resultat"));
            // On each lost round the pass button stays hidden until the third loss in a row.
            Assert.Equal(round == 3, Play.Shown("Passer"));
        }
        game.Run("click Passer");
        // Passing closes both the KIM panel and the end-of-challenge panel.
        Assert.False(Play.Shown("KIM") || Play.Shown("FinDefi"));
    }
}
