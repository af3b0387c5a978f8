/*
 * End-to-end xUnit tests of the world scene, played through simulated keys, holds, waits and
 * clicks on UI or world objects. They cover the object quiz and its score, the key that leads to
 * the zone KIM, and unlocking a zone and its door. They also cover the kitchen sorting game,
 * jumping, the menus, camera switching, level reset and world clicks. Engine side effects such as
 * sounds, animations, logs and URL opening are checked as tagged lines in the captured log.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// Each test gets its own log, so its contains checks only see that test's output.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    [Fact]
    public void ObjectQuizScoresRevealsTheNameAndEarnsTheKey()
    {
        Game game = Play.Start(log);
        // Holding the up arrow for one second walks the player to the television.
        game.Run("hold UpArrow 1");
        Assert.Equal("Salon 0 / 24", game.Text("Score"));
        game.Run("clickat Télévision");
        game.Run("click Son");
        Assert.Contains("[audio] son_télévision", log.ToString());
        // With three answers, (solution + 1) % 3 is always a wrong one; for a solution of 2 it
        // clicks Reponse0.
        game.Run("click Reponse" + (Play.Field<int>(DetectionUI.Instance, "solution") + 1) % 3);
        Assert.True(Play.Shown("MauvaiseReponse"));
        // A wrong answer shows the object's name and the wrong-answer panel.
        Assert.Equal("Télévision", game.Text("DetectionUI/Nom"));
        Assert.False(Play.Shown("CleSalon"));
        game.AnswerQuiz(true);
        // A fully right quiz adds seven points and the living room key.
        Assert.Equal("Salon 7 / 24", game.Text("Score"));
        Assert.True(Play.Shown("CleSalon"));

        game.Run("clickat Télévision");
        // Reopening the quiz shows seven stars, and answering it all wrong brings the score back
        // to 0.
        Assert.True(Play.Shown("Etoile7") && !Play.Shown("Etoile8"));
        game.AnswerQuiz(false);
        Assert.Equal("Salon 0 / 24", game.Text("Score"));
    }

    [Fact]
    public void KeyStartsTheZoneKimWhoseWinValidatesTheZoneAndOpensItsDoor()
    {
        Game game = Play.Start(log);
        game.EarnFirstKey();
        // With the key, walking on starts the zone KIM directly at two objects, without the level
        // panel.
        game.Run("hold UpArrow 0.3");
        Assert.True(Play.Shown("KIM") && !Play.Shown("Niveaux"));
        Assert.Equal(2, KIMGame.current.assets.Count(a => a.gameObject.activeSelf));
        game.PlayKim(true);
        Assert.StartsWith("Gagné", game.Text("Resultat"));
        // The key animation plays only after quitting the won challenge, not on the win itself.
        Assert.DoesNotContain("[anim] Cle: Play", log.ToString());
        game.Run("click QuitterDefi");
        Assert.Equal("Vous avez terminé la zone Salon\nVous avez débloqué la zone Cuisine", game.Text("TexteDeblocage"));
        Assert.False(QuestionDataBase.Instance.zones[0].Door.locked);
        Assert.False(Play.Shown("CleSalon"));
        // The unlock adds the KIM Ajoute challenge but not the family sort.
        Assert.True(Play.Shown("DefiKimAjoute") && !Play.Shown("DefiTriFamille"));
        Assert.Contains("[anim] Cle: Play", log.ToString());

        game.Run("click FermerPopUp");
        game.Run("hold UpArrow 0.4");
        // The door is now an interaction offering Ouvrir, and clicking it plays the opening
        // animation.
        Assert.Equal("Porte de la cuisine", game.Text("NomInteraction"));
        Assert.Equal("Ouvrir", game.Text("Action/Texte"));
        game.Run("click Action");
        Assert.Contains("[anim] PorteSalon: OuverturePorte", log.ToString());
    }

    [Fact]
    public void LockedDoorGivesNoToken()
    {
        Game game = Play.Start(log);
        game.Run("hold UpArrow 1.8");
        // Walking up to the locked door leaves the interaction name empty.
        Assert.Equal("", game.Text("NomInteraction"));
    }

    [Theory]
    [InlineData("Tiroir", "Succès")]
    [InlineData("Réfrigérateur", "Echec")]
    public void KitchenGameSortsTheObjectsIntoTheContainers(string forkContainer, string result)
    {
        Game game = Play.Start(log);
        game.Run("key P");
        game.Run("clickat Assiette");
        Assert.Equal("Assiette", game.Text("NomInventaire"));
        game.Run("clickat Table");
        Assert.True(Play.Shown("Assiette") && !Play.Shown("Inventaire"));
        foreach (string step in new[] { "Assiette", "Placard", "Fourchette", forkContainer, "Yaourt", "Réfrigérateur", "Pâtes", "Placard" })
            game.Run("clickat " + step);
        // The validate button appears only once the fifth object, the sponge, has been placed.
        Assert.False(Play.Shown("ValiderJeu"));
        game.Run("clickat Éponge");
        game.Run("clickat Placard");
        game.Run("click ValiderJeu");
        Assert.Contains("[log] " + result, log.ToString());

        // Started again, the objects left in their containers count as put away.
        game.Run("key P");
        game.Run("clickat Fourchette");
        // Only the fork is moved here, yet that single placement is enough to show the validate
        // button.
        game.Run("clickat Tiroir");
        Assert.True(Play.Shown("ValiderJeu"));
    }

    [Fact]
    public void CancelledKitchenGameTakesTheObjectsOutAndEnds()
    {
        Game game = Play.Start(log);
        string[] steps = { "Fourchette", "Tiroir", "Assiette", "Placard", "Yaourt", "Réfrigérateur", "Pâtes", "Placard", "Éponge", "Placard" };
        game.Run("key P");
        foreach (string step in steps)
            game.Run("clickat " + step);
        game.Run("key Escape");
        game.Run("click Defis");
        // The Cuisine button in the challenges list cancels the running kitchen game, clearing
        // currentGame and taking the objects out.
        game.Run("click Cuisine");
        Assert.False(Play.Shown("ValiderJeu") || Play.Shown("Fourchette"));
        Assert.Null(GameManager.Instance.currentGame);
        game.Run("key P");
        foreach (string step in steps)
            game.Run("clickat " + step);
        // After the cancel, all five placements are needed again before validation is offered.
        Assert.True(Play.Shown("ValiderJeu"));
    }

    [Fact]
    public void JumpRisesAndLandsBack()
    {
        Game game = Play.Start(log);
        game.Run("key Space");
        game.Run("wait 0.3");
        // At 0.3 seconds the player is above 2, and 1.5 seconds later it is back at a height of 1.
        Assert.True(game.Find("Joueur").transform.position.y > 2);
        game.Run("wait 1.5");
        Assert.Equal(1, game.Find("Joueur").transform.position.y);
    }

    [Fact]
    public void MenuTurnsTheObjectQuizOffAndLeavesTheGame()
    {
        Game game = Play.Start(log);
        game.Run("hold UpArrow 1");
        game.Run("key Escape");
        game.Run("click Defis");
        Assert.True(Play.Shown("ListeDefis") && !Play.Shown("Accueil"));
        game.Run("click ObjetsInteraction");
        // The toggle clears the static flag, so clicking the television afterwards opens no quiz.
        Assert.False(ChallengeManager.interactionObjects);
        game.Run("click Retour");
        game.Run("click Reprendre");
        game.Run("clickat Télévision");
        Assert.False(Play.Shown("DetectionUI"));
        game.Run("key Escape");
        game.Run("click MenuPrincipal");
        Assert.Equal("MainMenu", EngineLoop.CurrentScene);
        game.Run("click Quitter");
        // Quitter on the main menu sets the host's quit flag.
        Assert.True(game.Quit);
    }

    [Fact]
    public void FreeModeShowsEveryChallengeOfTheBottomPanel()
    {
        Play.Start(log, "ModeLibre");
        Assert.True(Play.Shown("BoutonDefis") && Play.Shown("DefiMemory") && Play.Shown("DefiKimIntegre"));
    }

    [Fact]
    public void CameraSwitchNamesTheNewCamera()
    {
        Game game = Play.Start(log);
        game.Run("click CameraSuivante");
        Assert.Equal("CameraDessus", game.Get<UnityEngine.UI.Text>("NomCamera").text);
        Assert.Equal("CameraDessus", Camera.main.name);
    }

    [Fact]
    public void LevelResetLoadsTheSceneAgain()
    {
        Game game = Play.Start(log);
        game.Run("hold UpArrow 1");
        game.Run("click RecommencerNiveau");
        // A reset reloads the scene, putting the player back at z = -8 after having walked
        // forward.
        Assert.Equal(-8, game.Find("Joueur").transform.position.z);
    }

    [Fact]
    public void WorldClickPlacesTheTargetAndSpawnedMenuLoadsAScene()
    {
        Game game = Play.Start(log);
        game.Run("clickat Repere");
        // The expected string uses the Vector3 ToString format.
        Assert.Equal("(2, 1.5, 7)", game.Find("Cible").transform.position.ToString());
        game.Run("click OuvrirSite");
        Assert.Contains("[app] OpenURL", log.ToString());
        game.Run("click ChargerMenuPrincipal");
        Assert.Equal("MainMenu", EngineLoop.CurrentScene);
    }
}
