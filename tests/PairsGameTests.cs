/*
 * xUnit tests for the pairs game. The two chosen families deal two pairs, and each pair must be
 * dragged into its own box. Dealt and TopOf read the controller's private fields by reflection:
 * Dealt gets the dealt pairs, and TopOf turns an object into the name of the active top button
 * that shows it. Content lists a box's slots, which can hold null for an empty slot.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class PairsGameTests
{
    readonly StringWriter log = new StringWriter();

    /// <summary>Starts the pairs game from the menu with the first two families dealt.</summary>
    Game StartTwoFamilies()
    {
        Game game = Play.StartChallenge(log, "Paires");
        game.Run("click Famille1");
        game.Run("click Famille2");
        game.Run("click Commencer");
        return game;
    }

    /// <summary>
    /// Only the first two entries of the private pairs array are taken, matching the two families
    /// chosen.
    /// </summary>
    static PairObject[] Dealt => Play.Field<PairObject[]>(PairsGameController.Instance, "pairs").Take(2).ToArray();

    /// <summary>The top button, by name, that shows the object.</summary>
    static string TopOf(InteractableObject obj)
    {
        var buttons = Play.Field<PairGameTopButton[]>(PairsGameController.Instance, "topButtons");
        // Button names are 1-based, so an index of 2 gives Objet3; if no active button holds the
        // object, FindIndex returns -1 and the result is Objet0.
        return "Objet" + (Array.FindIndex(buttons, b => b.gameObject.activeSelf && Play.Field<InteractableObject>(b, "obj") == obj) + 1);
    }

    /// <summary>
    /// Reads a box's slots by component name, in slot order.
    /// </summary>
    static InteractableObject[] Content(Game game, string box) => game.Get<PairGameInventory>(box).Objects;

    [Fact]
    public void EachPairInItsBoxWinsInEitherOrder()
    {
        Game game = Play.StartChallenge(log, "Paires");
        game.Run("click Commencer");
        // Starting with no family chosen leaves the family choice panel open.
        Assert.True(Play.Shown("ChoixFamilles"));
        game.Run("click Famille1");
        game.Run("click Famille2");
        game.Run("click Commencer");
        // Two families put four objects on top out of ten possible buttons, and only two boxes are
        // shown.
        Assert.Equal(4, Enumerable.Range(1, 10).Count(i => Play.Shown("Objet" + i)));
        Assert.False(Play.Shown("Case3"));
        PairObject[] pairs = Dealt;
        game.Run("drag " + TopOf(pairs[0].pair[0]) + " Case1");
        game.Run("drag " + TopOf(pairs[0].pair[1]) + " Case1");
        // The second box takes its pair in reverse order, showing that order inside a box does not
        // matter.
        game.Run("drag " + TopOf(pairs[1].pair[1]) + " Case2");
        game.Run("drag " + TopOf(pairs[1].pair[0]) + " Case2");
        game.Run("click Valider");
        Assert.StartsWith("Gagné", game.Text("Resultat"));
    }

    [Fact]
    public void MismatchedPairFails()
    {
        Game game = StartTwoFamilies();
        PairObject[] pairs = Dealt;
        game.Run("drag " + TopOf(pairs[0].pair[0]) + " Case1");
        // Each box gets one object from each pair, so neither box holds a real pair.
        game.Run("drag " + TopOf(pairs[1].pair[0]) + " Case1");
        game.Run("drag " + TopOf(pairs[0].pair[1]) + " Case2");
        game.Run("drag " + TopOf(pairs[1].pair[1]) + " Case2");
        game.Run("click Valider");
        Assert.StartsWith("Perdu", game.Text("Resultat"));
    }

    [Fact]
    public void FullBoxSendsAThirdObjectBackToItsButton()
    {
        Game game = StartTwoFamilies();
        game.Run("drag Objet1 Case1");
        game.Run("drag Objet2 Case1");
        InteractableObject third = Play.Field<InteractableObject>(game.Get<PairGameTopButton>("Objet3"), "obj");
        game.Run("drag Objet3 Case1");
        // The third object stays on its own button, and the full box neither takes it nor gains an
        // empty slot.
        Assert.Equal(third, Play.Field<InteractableObject>(game.Get<PairGameTopButton>("Objet3"), "obj"));
        Assert.DoesNotContain(third, Content(game, "Case1"));
        Assert.DoesNotContain(null, Content(game, "Case1"));
    }

    [Fact]
    public void RemovedOrDroppedOutsideTheObjectGoesBackOnTop()
    {
        Game game = StartTwoFamilies();
        // A drop on something other than a box leaves the object on its top button.
        game.Run("drag Objet1 Valider");
        Assert.True(Play.Shown("Objet1"));
        game.Run("drag Objet1 Case2");
        InteractableObject obj = Content(game, "Case2")[0];
        Assert.False(Play.Shown("Objet1"));
        // The button Retirer1 empties slot 0 of the box and puts the object back on the first top
        // button.
        game.Run("click Case2/Retirer1");
        Assert.Null(Content(game, "Case2")[0]);
        Assert.Equal("Objet1", TopOf(obj));
    }
}
