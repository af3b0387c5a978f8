/*
 * xUnit tests for the sorting game in its letter, size and family variants. Criterion gives the
 * value an object is sorted by in the running variant, and BinOf compares it with each shown bin's
 * private goodAnswer to name the right or a wrong bin. SortAllAndValidate drags every object still
 * in a slot to its right bin and then validates. The tests cover criteria selection, winning, a
 * zone validated by an initiatic game, losses leading to the pass, and drops that are cancelled.
 */
using System.IO;
using System.Linq;
using Xunit;

public class SortingGameTests
{
    readonly StringWriter log = new StringWriter();

    /// <summary>
    /// Returns a value comparable with a bin's goodAnswer: the upper-cased first letter as a char
    /// code, the size id, or otherwise the family id.
    /// </summary>
    static int Criterion(InteractableObject o)
    {
        switch (SCController.instance.currentGame)
        {
            case SCController.GameType.Letter: return char.ToUpper(o.Name[0]);
            case SCController.GameType.Size: return o.TailleID;
            default: return o.FamilleID;
        }
    }

    /// <summary>The bin, by name, that takes the object shown in the selection slot ObjetN.</summary>
    static string BinOf(Game game, int slot, bool right = true)
    {
        var obj = (InteractableObject)game.Get<SGSelectionSlot>("Objet" + slot).Content;
        // Takes the first shown bin among the three whose goodAnswer equals the object's
        // criterion, or differs from it when right is false.
        return "Bac" + Enumerable.Range(1, 3).First(b => Play.Shown("Bac" + b)
            && (Play.Field<int>(game.Get<SGinventory>("Bac" + b), "goodAnswer") == Criterion(obj)) == right);
    }

    /// <summary>Drags every object still shown in a selection slot into its right bin, then validates.</summary>
    static void SortAllAndValidate(Game game)
    {
        // The slot list is materialised before any drag, because each drag hides the icon that the
        // filter reads.
        foreach (int i in Enumerable.Range(1, 12).Where(i => Play.Shown("Objet" + i + "/Icone")).ToList())
            game.Run("drag Objet" + i + " " + BinOf(game, i));
        game.Run("click Valider");
    }

    [Fact]
    public void LetterGameNeedsALetterThenSortsTheObjectsOfTheChosenLetters()
    {
        Game game = Play.StartChallenge(log, "TriLettre");
        game.Run("click Commencer");
        Assert.True(Play.Shown("Criteres"));
        // Lettre1 stands for A; the bin titled L shows that Lettre4 stands for L.
        Assert.Equal("A", game.Text("Lettre1/Texte"));
        game.Run("click Lettre1");
        game.Run("click Lettre4");
        game.Run("click Commencer");
        Assert.Equal("Nom commençant par L", game.Text("Bac2/Titre"));
        // Two chosen letters give two bins, so the third stays hidden.
        Assert.False(Play.Shown("Bac3"));
        Assert.Equal(3, Enumerable.Range(1, 12).Count(i => Play.Shown("Objet" + i)));
        SortAllAndValidate(game);
        Assert.StartsWith("Gagné", game.Text("Resultat"));
    }

    [Fact]
    public void WonInitiaticSizeGameValidatesTheZone()
    {
        Game game = Play.Start(log);
        // The challenge is started directly with its second argument true, and here every bin and
        // all twelve slots are used.
        InterfaceManager.Instance.StartChallenge(ZoneControler.Challenge.TriTaille, true);
        Assert.Equal(3, Enumerable.Range(1, 3).Count(b => Play.Shown("Bac" + b)));
        Assert.Equal(12, Enumerable.Range(1, 12).Count(i => Play.Shown("Objet" + i + "/Icone")));
        SortAllAndValidate(game);
        Assert.StartsWith("Gagné", game.Text("Resultat"));
        game.Run("click QuitterDefi");
        Assert.False(Play.Shown("Tri"));
        Assert.True(Play.Shown("PopUpValidation"));
        // Quitting the won initiatic game shows the validation pop-up and makes the second zone
        // the last unlocked one.
        Assert.Equal(QuestionDataBase.Instance.zones[1], GameManager.Instance.lastUnlockedZone);
    }

    [Fact]
    public void FamilyGameRefusesAThirdFamily()
    {
        Game game = Play.StartChallenge(log, "TriFamille");
        game.Run("click Famille1");
        game.Run("click Famille2");
        game.Run("click Famille3");
        // A third family is not ticked, and the bins then follow the first two families.
        Assert.False(Play.Shown("Famille3/Coche"));
        game.Run("click Commencer");
        Assert.Equal("Électroménager", game.Text("Bac2/Titre"));
        // The two families supply five objects between them.
        Assert.Equal(5, Enumerable.Range(1, 12).Count(i => Play.Shown("Objet" + i)));
        SortAllAndValidate(game);
        Assert.StartsWith("Gagné", game.Text("Resultat"));
    }

    [Fact]
    public void WrongBinFailsAndTheThirdFailureInARowOffersThePass()
    {
        Game game = Play.StartChallenge(log, "TriTaille");
        for (int round = 1; round <= 3; round++)
        {
            if (round > 1)
                game.Run("click Recommencer");
            // One object goes to a wrong bin first; SortAllAndValidate then sorts only the objects
            // still in their slots.
            game.Run("drag Objet1 " + BinOf(game, 1, false));
            SortAllAndValidate(game);
            Assert.StartsWith("Perdu", game.Text("Resultat"));
            // The pass is offered only once three rounds in a row are lost.
            Assert.Equal(round == 3, Play.Shown("Passer"));
        }
        game.Run("click Passer");
        Assert.False(Play.Shown("Tri") || Play.Shown("FinDefi"));
    }

    [Fact]
    public void DroppedOutsideOrCancelledTheObjectGoesBackToItsSlot()
    {
        Game game = Play.StartChallenge(log, "TriLettre");
        game.Run("click Lettre1");
        game.Run("click Lettre4");
        game.Run("click Commencer");
        game.Run("down Objet1");
        Assert.False(Play.Shown("Objet1/Icone"));
        Assert.True(Play.Shown("IconeGlissee"));
        // Releasing without a target puts the icon back in its slot.
        game.Run("up");
        Assert.True(Play.Shown("Objet1/Icone"));
        string wrong = BinOf(game, 1, false);
        game.Run("drag Objet1 " + wrong);
        Assert.False(Play.Shown("Objet1/Icone"));
        game.Run("click " + wrong + "/Retirer1");
        // Retirer1 empties the bin and returns the object to its slot.
        Assert.Empty(Play.Field<System.Collections.Generic.List<object>>(game.Get<SGinventory>(wrong), "content"));
        Assert.True(Play.Shown("Objet1/Icone"));
        game.Run("click Valider");
        // Validating while an object is still in its slot does not end the game.
        Assert.False(Play.Shown("FinDefi"));
        SortAllAndValidate(game);
        Assert.StartsWith("Gagné", game.Text("Resultat"));
    }
}
