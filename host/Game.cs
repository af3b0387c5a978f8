using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: loads the scenes, runs frames and turns typed commands into the mouse and
/// keyboard input and pointer events that Unity would give the game.
/// </summary>
public class Game
{
    readonly TextWriter output;
    List<GameObject> hovered = new List<GameObject>();
    GameObject pressed;

    public bool Quit { get; private set; }

    public Game(TextWriter output, int? seed = null)
    {
        this.output = output;
        EngineLoop.Output = output;
        // Reset here because Frames copies this flag into Quit after every step; a value left over
        // from an earlier game would end this one after its first frame.
        Application.quitting = false;
        if (seed != null)
            UnityEngine.Random.InitState(seed.Value);
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Frames(1);
    }

    public void Run(string line)
    {
        line = line.Trim();
        if (line == "" || line.StartsWith("#"))
            return;
        output.WriteLine("> " + line);
        // The line splits into at most three parts, so the third keeps its spaces: "type Saisie
        // Pomme rouge" gives w[2] = "Pomme rouge".
        string[] w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string arg = w.Length > 1 ? w[1] : null;
        GameObject target;
        switch (w[0])
        {
            case "enter":
            case "down":
            case "click":
            case "drag":
                // Every pointer command first hovers the target and its ancestors, as a real
                // pointer would before pressing.
                if ((target = Find(arg)) == null)
                    return;
                Enter(target);
                if (w[0] != "enter")
                    Down(target);
                Frames(1);
                // A drag moves the hover to the drop target while the button is still down, so the
                // release lands there.
                if (w[0] == "drag" && w.Length > 2 && (target = Find(w[2])) != null)
                {
                    Enter(target);
                    Frames(1);
                }
                // The release comes one frame after the press or the move.
                if (w[0] == "click" || w[0] == "drag")
                {
                    Up();
                    Frames(1);
                    Exit(target);
                }
                break;
            case "exit":
                if ((target = Find(arg)) != null)
                    Exit(target);
                break;
            case "up":
                Up();
                break;
            case "clickat":
                ClickAt(arg);
                break;
            case "key":
            case "hold":
                if (!Enum.TryParse(arg, out KeyCode key))
                {
                    output.WriteLine("[host] touche inconnue : " + arg);
                    break;
                }
                // The key counts as pressed from the first frame and as held until the last one;
                // "key" lasts one frame, and "hold" lasts the given seconds, one by default.
                Input.held.Add(key);
                Input.pressed.Add(key);
                Frames(w[0] == "key" ? 1 : Seconds(w.Length > 2 ? w[2] : "1"));
                Input.held.Remove(key);
                break;
            case "type":
                if ((target = Find(arg)) == null)
                    return;
                TMP_InputField field = target.GetComponent<TMP_InputField>();
                // Setting the text alone raises no end-of-edit, so the listener is called here as
                // the field would call it.
                field.text = w.Length > 2 ? w[2] : "";
                EngineLoop.Safe(() => field.onEndEdit.Invoke(field.text), "TMP_InputField.onEndEdit");
                break;
            case "wait":
                // This skips the extra frame the other commands end with, so "wait 0" runs exactly
                // one frame.
                Frames(Seconds(arg));
                return;
            case "show":
                if (arg == null)
                    EngineLoop.Objects.Where(o => o.transform.parent == null && o.activeSelf).ToList().ForEach(o => Show(o, 0));
                else if ((target = Find(arg)) != null)
                    Show(target, 0);
                break;
            case "quit":
                Quit = true;
                return;
            default:
                output.WriteLine("[host] commande inconnue : " + w[0]);
                return;
        }
        // Commands that fall through get one more frame, so their effects show before the next
        // line.
        Frames(1);
    }

    static int Seconds(string text)
    {
        // The invariant culture reads "0.5" the same on any machine; unreadable text leaves 0.
        float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
        // The count is rounded to whole frames and is never under one, so "0" or unreadable text
        // still advances one frame.
        return Math.Max(1, (int)Math.Round(seconds / EngineLoop.FrameTime));
    }

    void Frames(int count)
    {
        // Stops early once the game has asked to quit.
        for (int i = 0; i < count && !Quit; i++)
        {
            EngineLoop.Step();
            Quit = Application.quitting;
        }
    }

    /// <summary>An active object by name, or by a path Parent/Child whose parts are its ancestors in order.</summary>
    public GameObject Find(string path)
    {
        string[] parts = (path ?? "").Split('/');
        // The last part is the name. The other parts need only appear among its ancestors in
        // order, not as direct parents, so "Tri/Valider" finds Tri/Rangement/Valider.
        List<GameObject> found = EngineLoop.Objects.Where(o => o.activeInHierarchy && o.name == parts[^1] && Under(o, parts)).ToList();
        // Zero or several matches give null, so a command never acts on a guessed object.
        if (found.Count != 1)
            output.WriteLine("[host] " + path + " : " + (found.Count == 0 ? "aucun objet actif de ce nom" : found.Count + " objets de ce nom, donner un chemin Parent/Enfant"));
        return found.Count == 1 ? found[0] : null;
    }

    static bool Under(GameObject o, string[] parts)
    {
        int i = parts.Length - 2;
        // Walks up from the parent, matching parts right to left; a plain name leaves i at -1 and
        // always passes.
        for (Transform t = o.transform.parent; t != null && i >= 0; t = t.parent)
            if (t.gameObject.name == parts[i])
                i--;
        return i < 0;
    }

    static List<GameObject> Chain(GameObject o)
    {
        var chain = new List<GameObject>();
        // The object comes first and the root last; Enter and Up rely on the first entry being the
        // innermost object.
        for (Transform t = o.transform; t != null; t = t.parent)
            chain.Add(t.gameObject);
        return chain;
    }

    /// <summary>Calls the handler on each active script of the object that implements it.</summary>
    static bool Execute<T>(GameObject o, Action<T> call)
    {
        // Inactive objects get no events.
        T[] handlers = o.activeInHierarchy ? o.GetComponents<T>() : new T[0];
        foreach (T h in handlers)
            EngineLoop.Safe(() => call(h), h.GetType().Name + "." + typeof(T).Name.Substring(1).Replace("Handler", ""));
        // Tells Down whether this object took the event, so the search stops there.
        return handlers.Length > 0;
    }

    void Enter(GameObject target)
    {
        List<GameObject> chain = Chain(target);
        // Exits come before enters, and only for objects not shared by the old and new chains, so
        // a common parent gets neither.
        foreach (GameObject o in hovered.Except(chain))
            Execute<IPointerExitHandler>(o, h => h.OnPointerExit(new PointerEventData()));
        foreach (GameObject o in chain.Except(hovered))
            Execute<IPointerEnterHandler>(o, h => h.OnPointerEnter(new PointerEventData()));
        hovered = chain;
        Input.mousePosition = target.transform.position;
    }

    void Exit(GameObject target)
    {
        foreach (GameObject o in hovered.Intersect(Chain(target)).ToList())
            Execute<IPointerExitHandler>(o, h => h.OnPointerExit(new PointerEventData()));
        hovered = hovered.Except(Chain(target)).ToList();
    }

    void Down(GameObject target)
    {
        pressed = target;
        Input.mouseDown = true;
        // The press goes to the nearest object that handles it, starting at the target and walking
        // up.
        Chain(target).FirstOrDefault(o => Execute<IPointerDownHandler>(o, h => h.OnPointerDown(new PointerEventData())));
    }

    /// <summary>Released on the object it was pressed on, the press is a click.</summary>
    void Up()
    {
        Input.mouseUp = true;
        // A release over anything but the pressed object is no click.
        if (pressed != null && hovered.FirstOrDefault() == pressed)
        {
            // The click goes to the nearest active object upward that has a Button or a click
            // handler.
            GameObject o = Chain(pressed).FirstOrDefault(g => g.activeInHierarchy && (g.GetComponent<Button>() != null || g.GetComponent<IPointerClickHandler>() != null));
            Button button = o?.GetComponent<Button>();
            // onClick runs only while the button is interactable.
            if (button != null && button.interactable)
                EngineLoop.Safe(button.onClick.Invoke, "Button.onClick");
            if (o != null)
                Execute<IPointerClickHandler>(o, h => h.OnPointerClick(new PointerEventData()));
        }
        // Cleared on every release, whether it clicked or not.
        pressed = null;
    }

    void ClickAt(string name)
    {
        Camera camera = Camera.main;
        GameObject target = camera != null ? Find(name) : null;
        if (target == null)
            return;
        Vector3 screen = camera.WorldToScreenPoint(target.transform.position);
        // A point behind the camera has no place on screen.
        if (screen.z <= 0)
        {
            output.WriteLine("[host] " + name + " est derrière la caméra");
            return;
        }
        // Everything hovered is left first, so no UI object is under this click.
        hovered.ToList().ForEach(Exit);
        Input.mousePosition = screen;
        Input.mouseDown = true;
        Frames(1);
        // The release is read in the frame that Run adds after this command.
        Input.mouseUp = true;
    }

    void Show(GameObject o, int depth)
    {
        // An inactive object hides its whole subtree.
        if (!o.activeSelf)
            return;
        string line = new string(' ', depth * 2) + o.name;
        if (o.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI tmp)
            line += " \"" + tmp.text + "\"";
        if (o.GetComponent<Text>() is Text text)
            line += " \"" + text.text + "\"";
        if (o.GetComponent<Image>() is Image image)
            line += (image.sprite != null ? " [sprite " + image.sprite.name + "]" : "") + (image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : "");
        if (o.GetComponent<Button>() is Button button)
            line += button.interactable ? " (button)" : " (button, disabled)";
        if (o.GetComponent<TMP_InputField>() is TMP_InputField input)
            line += " [input \"" + input.text + "\"]";
        // Only objects under the world root get a printed position.
        if (Chain(o)[^1].name == "Monde")
            line += " at " + o.transform.position;
        output.WriteLine(line);
        for (int i = 0; i < o.transform.childCount; i++)
            Show(o.transform.GetChild(i).gameObject, depth + 1);
    }
}
