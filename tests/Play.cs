using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scenes of host/ as a user would, through the host's commands.</summary>
static class Play
{
    public static Game Start(StringWriter log, string button = "Jouer")
    {
        var game = new Game(log, 1);
        game.Run("click " + button);
        return game;
    }

    /// <summary>Opens the in-game menu and starts a challenge from its challenges panel.</summary>
    public static Game StartChallenge(StringWriter log, string button)
    {
        Game game = Start(log);
        game.Run("key Escape");
        game.Run("click Defis");
        game.Run("click " + button);
        return game;
    }

    public static string Text(this Game game, string name)
    {
        return game.Get<TMPro.TextMeshProUGUI>(name).text;
    }

    public static T Get<T>(this Game game, string name)
    {
        return game.Find(name).GetComponent<T>();
    }

    /// <summary>Whether an object of that name, or Parent/Child, is active.</summary>
    public static bool Shown(string path)
    {
        string[] parts = path.Split('/');
        return EngineLoop.Objects.Any(o => o.name == parts[^1] && o.activeInHierarchy && (parts.Length == 1 || o.transform.parent.name == parts[0]));
    }

    public static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    /// <summary>Answers every question of the open quiz, rightly or not.</summary>
    public static void AnswerQuiz(this Game game, bool right)
    {
        while (DetectionUI.Instance.gameObject.activeSelf)
        {
            int solution = Field<int>(DetectionUI.Instance, "solution");
            game.Run("click Reponse" + (right ? solution : (solution + 1) % 3));
        }
    }

    /// <summary>Walks forward into the first zone and earns its key with one object's quiz.</summary>
    public static void EarnFirstKey(this Game game)
    {
        game.Run("hold UpArrow 1");
        game.Run("clickat Télévision");
        game.AnswerQuiz(true);
    }

    /// <summary>
    /// Memorises the objects shown, goes on to the answers and picks them: right, or wrong on
    /// purpose; then validates.
    /// </summary>
    public static void PlayKim(this Game game, bool win)
    {
        string[] shown = KIMGame.current.assets.Where(a => a.gameObject.activeSelf).Select(a => a.image.sprite.name).ToArray();
        game.Run("click Valider");
        var choices = Enumerable.Range(0, 10).Where(i => Shown("Choix" + i)).Select(i => (name: KIMGame.current.choices[i].sprite.name, i)).ToList();
        KIMType type = Field<KIMType>(KIMGame.current, "Type");
        int[] picks;
        if (type == KIMType.Ajoute || type == KIMType.Retire)
            picks = new[] { choices.First(c => shown.Contains(c.name) == (type == KIMType.Retire) == win).i };
        else
        {
            picks = shown.Select(s => choices.First(c => c.name == s).i).ToArray();
            if (!win)
                picks = type == KIMType.Melange ? picks.Reverse().ToArray() : choices.Where(c => !shown.Contains(c.name)).Take(picks.Length).Select(c => c.i).ToArray();
        }
        foreach (int i in picks)
            game.Run("click Choix" + i);
        game.Run("click Valider");
    }
}
