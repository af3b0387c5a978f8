using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Build;

/// <summary>The sorting, pairs and memory game panels of SampleScene.</summary>
static class GamePanels
{
    /// <summary>
    /// Bins and boxes use these two back colours; highlight is a light green.
    /// </summary>
    static readonly Color normal = Color.white, highlight = new Color(0.6f, 0.9f, 0.6f);

    public static void Build(GameObject canvas, InteractableObject[] objects)
    {
        BuildSorting(canvas, objects);
        BuildPairs(canvas, objects);
        BuildMemory(canvas);
    }

    static GameObject Root(GameObject canvas, string name)
    {
        // Each panel root carries an InterfaceObject, like the other canvas panels.
        GameObject root = Node(name, canvas);
        Add<InterfaceObject>(root);
        return root;
    }

    static GameObject Check(GameObject parent)
    {
        // The tick starts hidden.
        return Picture(parent, "Coche", Sprite("coche"), false).gameObject;
    }

    static TextMeshProUGUI Caption(Button button)
    {
        // The button's own label, handed to the script that writes it.
        return button.GetComponentInChildren<TextMeshProUGUI>();
    }

    static void BuildSorting(GameObject canvas, InteractableObject[] objects)
    {
        GameObject root = Root(canvas, "Tri");
        SCController game = Add<SCController>(root, "consigneT", Label(root, "Consigne"), "audioSource", Add<AudioSource>(root));

        GameObject criteria = Node("Criteres", root);
        // One letter button per distinct first letter, case ignored; the twelve room objects give
        // 8 (T, L, C, M, B, P, A, S).
        int letters = objects.Select(o => char.ToUpper(o.Name[0])).Distinct().Count();
        Set(game, "letterButtons", Enumerable.Range(1, letters).Select(i =>
        {
            // Created with no label or listener; the listener is added once the script exists.
            Button button = Button(criteria, "Lettre" + i, "", null);
            SGLetterButton letter = Add<SGLetterButton>(button.gameObject, "text", Caption(button), "checkMark", Check(button.gameObject));
            button.onClick.AddListener(letter.Click);
            return letter;
        }).ToArray());
        // The room objects span families 0 to 5, so this makes 6 family buttons.
        int famillies = objects.Select(o => o.FamilleID).Distinct().Count();
        Set(game, "famillyButtons", Enumerable.Range(1, famillies).Select(i =>
        {
            Button button = Button(criteria, "Famille" + i, "", null);
            SGFamillyButton familly = Add<SGFamillyButton>(button.gameObject, "text", Caption(button), "checkMark", Check(button.gameObject));
            button.onClick.AddListener(familly.Click);
            return familly;
        }).ToArray());
        Button(criteria, "Commencer", "Commencer", game.StartSorting);

        // Each bin can take every object, so a wrong sort never runs out of places.
        GameObject sorting = Node("Rangement", root);
        Set(game, "inventories", Enumerable.Range(1, 3).Select(i =>
        {
            GameObject bin = Node("Bac" + i, sorting);
            SGinventory inventory = Add<SGinventory>(bin, "titleT", Label(bin, "Titre"), "backI", Add<Image>(bin), "backColors", new[] { normal, highlight });
            Set(inventory, "slots", Enumerable.Range(1, objects.Length).Select(j =>
            {
                Image icon = Picture(bin, "Place" + j, null, false);
                SGinventorySlot slot = Add<SGinventorySlot>(icon.gameObject, "icon", icon, "inventory", inventory);
                Button(icon.gameObject, "Retirer" + j, "Retirer", slot.CancelObject);
                return slot;
            }).ToArray());
            return inventory;
        }).ToArray());

        GameObject toSort = Node("Objets", sorting);
        // One slot per object to sort.
        Set(game, "selectionSlots", Enumerable.Range(1, objects.Length).Select(i =>
        {
            GameObject go = Node("Objet" + i, toSort);
            Image icon = Picture(go, "Icone", null, false);
            SGSelectionSlot slot = Add<SGSelectionSlot>(go, "icon", icon);
            Button(icon.gameObject, "Ecouter" + i, "Écouter", slot.PlaySound);
            return slot;
        }).ToArray());
        Button(sorting, "Valider", "Valider", game.Validation);

        // Shared dragged icon; it follows the cursor.
        Image dragged = Picture(root, "IconeGlissee", null, false);
        Add<FollowCursor>(dragged.gameObject);
        Set(game, "draggedIcon", dragged);
        Set(game, "criteriaPanel", criteria);
        Set(game, "sortingPanel", sorting);
        Button(root, "QuitterTri", "Quitter", () => game.Quit(false));
    }

    /// <summary>Objects of one family are paired two by two; an object left alone stays out.</summary>
    static PairObject[] Pairs(InteractableObject[] objects)
    {
        // Members pair in the order the objects come, and families keep their order of first
        // appearance.
        var pairs = new List<PairObject>();
        foreach (IGrouping<int, InteractableObject> familly in objects.GroupBy(o => o.FamilleID))
        {
            InteractableObject[] members = familly.ToArray();
            // With the room objects, family 0 has Lit, Armoire and Baignoire, so Baignoire stays
            // out; family 4 has only Peluche and forms no pair. That leaves 5 pairs.
            for (int i = 0; i + 1 < members.Length; i += 2)
                pairs.Add(new PairObject { pair = new[] { members[i], members[i + 1] }, famillyIndex = familly.Key });
        }
        return pairs.ToArray();
    }

    static void BuildPairs(GameObject canvas, InteractableObject[] objects)
    {
        GameObject root = Root(canvas, "Paires");
        PairObject[] pairs = Pairs(objects);
        PairsGameController game = Add<PairsGameController>(root, "pairs", pairs, "audioSource", Add<AudioSource>(root));

        GameObject choice = Node("ChoixFamilles", root);
        Label(choice, "Consigne", "Choisis une ou plusieurs familles, puis clique sur <b>'Commencer'</b>.");
        // Only families with at least one pair get a button: 5 with the room objects.
        Set(game, "famillyButtons", pairs.Select(p => p.famillyIndex).Distinct().Select((f, i) =>
        {
            Button button = Button(choice, "Famille" + (i + 1), "", null);
            PairFamillySelectionButton familly = Add<PairFamillySelectionButton>(button.gameObject, "text", Caption(button), "checkMark", Check(button.gameObject));
            button.onClick.AddListener(familly.Select);
            return familly;
        }).ToArray());
        Button(choice, "Commencer", "Commencer", game.DealObjects);

        GameObject play = Node("JeuPaires", root);
        Label(play, "Consigne", "Range les objets deux par deux dans les cases, puis clique sur <b>'Valider'</b>.");
        GameObject top = Node("Objets", play);
        // Two icons per pair, so 10 with the room objects.
        Set(game, "topButtons", Enumerable.Range(1, pairs.Length * 2).Select(i =>
        {
            GameObject go = Node("Objet" + i, top);
            PairGameTopButton button = Add<PairGameTopButton>(go, "icon", Picture(go, "Icone"));
            // Selection starts on press rather than click, so a press can begin a drag. The host's
            // down command reaches it through EventTrigger's pointer-down handler.
            var entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
            entry.callback.AddListener(_ => button.Select());
            Add<EventTrigger>(go).triggers.Add(entry);
            Button(go, "Ecouter" + i, "Écouter", button.PlaySound);
            return button;
        }).ToArray());

        GameObject boxes = Node("Cases", play);
        // One box per pair, each with two places.
        Set(game, "inventories", Enumerable.Range(1, pairs.Length).Select(i =>
        {
            GameObject go = Node("Case" + i, boxes);
            PairGameInventory inventory = Add<PairGameInventory>(go, "controller", game, "back", Add<Image>(go), "backColors", new[] { normal, highlight });
            Set(inventory, "objectsIcons", Enumerable.Range(0, 2).Select(j =>
            {
                Image icon = Picture(go, "Icone" + (j + 1), null, false);
                // j is the lambda's own parameter, so each button removes its own place, 0 or 1.
                Button(icon.gameObject, "Retirer" + (j + 1), "Retirer", () => inventory.RemoveObject(j));
                return icon;
            }).ToArray());
            return inventory;
        }).ToArray());
        Button(play, "Valider", "Valider", game.Validation);

        Image dragged = Picture(root, "IconeGlissee", null, false);
        Add<FollowCursor>(dragged.gameObject);
        Set(game, "draggedIcon", dragged);
        Set(game, "famillyPanel", choice);
        Set(game, "gamePanel", play);
        Button(root, "QuitterPaires", "Quitter", () => game.Quit(false));
    }

    static void BuildMemory(GameObject canvas)
    {
        GameObject root = Root(canvas, "Memoire");
        MemoryControler game = Add<MemoryControler>(root);

        GameObject number = Node("NombreCartes", root);
        Label(number, "Consigne", "Choisis le nombre de cartes, puis clique sur <b>'Valider'</b>.");
        MemorySelectionCardNumber selection = Add<MemorySelectionCardNumber>(number, "numberT", Label(number, "Nombre"));
        Set(selection, "decreaseButton", Button(number, "Moins", "-", selection.DecreaseValue));
        Set(selection, "increaseButton", Button(number, "Plus", "+", selection.IncreaseValue));
        Button(number, "Valider", "Valider", selection.Validation);

        GameObject cards = Node("Cartes", root);
        // A fixed twelve cards are built.
        Set(game, "cards", Enumerable.Range(1, 12).Select(i =>
        {
            Button button = Button(cards, "Carte" + i, null, null);
            GameObject recto = Node("Recto", button.gameObject);
            // Image and name sit under the recto node; the back image sits beside it on the
            // button.
            MemoryCard card = Add<MemoryCard>(button.gameObject, "image", Picture(recto, "Image"), "text", Label(recto, "Nom"),
                "recto", recto, "verso", Picture(button.gameObject, "Verso", Sprite("dos_carte")).gameObject);
            button.onClick.AddListener(card.OnSelected);
            return card;
        }).ToArray());
        Set(game, "numberSelection", selection);
        Button(root, "QuitterMemoire", "Quitter", () => game.Quit(false));
    }
}
