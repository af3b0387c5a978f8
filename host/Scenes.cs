using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using static Build;

/// <summary>
/// The game's two scenes, as their scene files would hold them: MainMenu and SampleScene. Art and
/// sound are blank placeholders named after what they stand for.
/// </summary>
static class Scenes
{
    /// <summary>
    /// Interactable objects and challenge boards go on this layer, and the Detector mask is built
    /// from it: 1 &lt;&lt; 6 = 64.
    /// </summary>
    const int InteractableLayer = 6;

    /// <summary>Assets, not scene objects: their scores live as long as the game runs.</summary>
    static GameScoring[] kimScorings;

    public static void Register()
    {
        EngineLoop.RegisterScene("MainMenu", BuildMainMenu);
        EngineLoop.RegisterScene("SampleScene", BuildSampleScene);
    }

    static void BuildMainMenu()
    {
        GameObject menu = Node("MenuPrincipal");
        Label(menu, "Titre", "La maison des objets");
        // Must match the name registered for the game scene.
        MainMenuControler controler = Add<MainMenuControler>(menu, "gameSceneName", "SampleScene");
        Button(menu, "Jouer", "Jouer", controler.LaunchNormalGame);
        Button(menu, "ModeLibre", "Mode libre", controler.LaunchFreeMode);
        Button(menu, "Quitter", "Quitter", controler.Exit);
    }

    // Per object: name, FonctionID, QuandID, MatiereID, ElementID, LieuID, TailleID, FamilleID, x, z.
    static readonly object[][] roomObjects =
    {
        new object[] { "Télévision", 0, 2, 0, 0, 0, 2, 1, -3f, 7f },
        new object[] { "Lampe", 1, 2, 1, 0, 0, 1, 3, 3f, 6f },
        new object[] { "Coussin", 2, 4, 2, 3, 0, 0, 5, -2f, 4f },
        new object[] { "Casserole", 3, 1, 1, 2, 1, 0, 2, -3f, 13f },
        new object[] { "Micro-onde", 4, 1, 0, 0, 1, 1, 1, 3.5f, 12f },
        new object[] { "Bol", 5, 0, 5, 1, 1, 0, 2, -4.5f, 11f },
        new object[] { "Lit", 6, 3, 3, 3, 2, 2, 0, -3f, 24f },
        new object[] { "Peluche", 7, 4, 2, 3, 2, 0, 4, 3f, 26f },
        new object[] { "Armoire", 8, 0, 3, -1, 2, 2, 0, -3f, 28f },
        new object[] { "Serviette", 9, 0, 2, 1, 3, 0, 5, 3f, 32f },
        new object[] { "Miroir", 10, 0, 4, -1, 3, 1, 3, -3f, 34f },
        new object[] { "Baignoire", 11, 2, 5, 1, 3, 2, 0, 3f, 37f },
    };

    static void BuildSampleScene()
    {
        GameObject managers = Node("Gestion");
        GameObject canvas = Node("Canvas");
        GameObject world = Node("Monde");

        // HUD, with the managers that fill it.
        InterfaceManager interfaceManager = Add<InterfaceManager>(managers);
        GameObject hud = Node("HUD", canvas);
        Add<InterfaceObject>(hud);
        Set(interfaceManager, "zoneT", Label(hud, "Zone"));
        interfaceManager.ScoreT = Label(hud, "Score");
        Image gauge = Picture(hud, "Jauge", Sprite("jauge"));
        Add<ScoreGauge>(gauge.gameObject, "gauge", gauge, "indicatorTr", (RectTransform)Picture(gauge.gameObject, "Seuil", Sprite("seuil")).transform);
        QuestionDataBase dataBase = Add<QuestionDataBase>(managers);
        GameManager gameManager = Add<GameManager>(managers);
        gameManager.inventoryIc = Picture(hud, "Inventaire", null, false);
        gameManager.inventoryName = Label(hud, "NomInventaire");
        gameManager.gameValidationButton = Button(hud, "ValiderJeu", "Valider", gameManager.Validation, false).gameObject;
        KIMDataBase kimDataBase = Add<KIMDataBase>(managers);
        // The mask holds the interactable layer only.
        Add<Detector>(managers, "mask", (LayerMask)(1 << InteractableLayer));

        // Quiz panel.
        GameObject quiz = Node("DetectionUI", canvas);
        Add<InterfaceObject>(quiz);
        var detection = quiz.AddComponent<DetectionUI>();
        detection.NameT = Label(quiz, "Nom");
        detection.QuestionT = Label(quiz, "Question");
        detection.CurScoreT = Label(quiz, "ScoreQuiz");
        detection.Sprite = Picture(quiz, "Image");
        // Three answer buttons; i is each lambda's own index, so each button reports its own
        // answer.
        detection.AnswersT = Enumerable.Range(0, 3).Select(i => Button(quiz, "Reponse" + i, "", () => detection.SelectSolution(i)).GetComponentInChildren<TextMeshProUGUI>()).ToArray();
        GameObject stars = Node("Etoiles", quiz);
        detection.StarsIc = Enumerable.Range(1, 8).Select(i => Picture(stars, "Etoile" + i, Sprite("etoile")).gameObject).ToArray();
        detection.BadAnswer = Picture(quiz, "MauvaiseReponse", Sprite("croix_rouge"), false).gameObject;
        Set(detection, "audioSource", Add<AudioSource>(quiz));
        Button(quiz, "Son", "Écouter", detection.PlaySound);
        Button(quiz, "Fermer", "Fermer", detection.Close);

        // In-game menu: its panels wake before the controller hides the menu, so that
        // ChallengeManager.Instance is there for GameManager.Start.
        GameObject menu = Node("MenuJeu", canvas);
        Add<InterfaceObject>(menu);
        GameObject hub = Node("PanneauAccueil", menu);
        GameObject hubPanel = Node("Accueil", hub, false);
        MainMenuHub hubMenu = Add<MainMenuHub>(hub, "panel", hubPanel);
        GameObject challenges = Node("PanneauDefis", menu);
        GameObject list = Node("ListeDefis", challenges, false);
        ChallengeManager challengeManager = Add<ChallengeManager>(challenges, "panel", list);
        MainMenuController menuController = Add<MainMenuController>(menu, "hubPanel", hubMenu, "challengesPanel", challengeManager);
        Button(hubPanel, "Reprendre", "Reprendre", menuController.CloseMainMenu);
        Button(hubPanel, "Defis", "Défis", menuController.OpenChallenges);
        Button(hubPanel, "MenuPrincipal", "Menu principal", menuController.GoBackMainMenu);
        Button(hubPanel, "Quitter", "Quitter", menuController.QuitApplication);
        Button(list, "KimAjoute", "KIM Ajouté", challengeManager.StartKimAjoute);
        Button(list, "KimRetire", "KIM Retiré", challengeManager.StartKimRetire);
        Button(list, "KimIntegre", "KIM Intégré", challengeManager.StartKimIntegre1);
        Button(list, "KimMelange", "KIM Mélangé", challengeManager.StartKimMelange);
        Button(list, "TriLettre", "Tri par lettre", challengeManager.StartSortingGameLetter);
        Button(list, "TriTaille", "Tri par taille", challengeManager.StartSortingGameSize);
        Button(list, "TriFamille", "Tri par famille", challengeManager.StartSortingGameFamillies);
        Button(list, "Paires", "Jeu des paires", challengeManager.StartPairGame);
        Button(list, "Memory", "Memory", challengeManager.StartMemory);
        GameObject kitchenToggle = Button(list, "Cuisine", "Jeu de la cuisine", challengeManager.ToggleKitchenGame).gameObject;
        GameObject objectsToggle = Button(list, "ObjetsInteraction", "Objets interactifs", challengeManager.ToggleInteractionObjects).gameObject;
        Set(challengeManager, "kitchenCheck", Picture(kitchenToggle, "Coche", Sprite("coche"), false).gameObject);
        Set(challengeManager, "interactObjCheck", Picture(objectsToggle, "Coche", Sprite("coche"), false).gameObject);
        Button(list, "Retour", "Retour", menuController.OpenHub);

        ValidationPopUp popUp = BuildPopUp(canvas);
        KIMGame kim = BuildKim(canvas, kimDataBase, popUp);

        // Keys, bottom panel, token.
        GameObject keyPanel = Node("PanneauCles", canvas);
        GameObject keyReference = Picture(keyPanel, "Cle", Sprite("cle")).gameObject;
        Add<Animator>(keyReference);
        Add<KeyPanel>(keyPanel, "keyReference", keyReference);
        GameObject bottom = Node("PanneauBas", canvas);
        Add<InterfaceObject>(bottom);
        BottomPanel bottomPanel = Add<BottomPanel>(bottom, "animator", Add<Animator>(bottom));
        Set(bottomPanel, "challengeButton", Button(bottom, "BoutonDefis", "Défis", bottomPanel.TogglePanel).gameObject);
        string[] challengeLabels = { "KIM Intégré", "KIM Ajouté", "KIM Retiré", "KIM Mélangé", "Tri par lettre", "Tri par taille", "Tri par famille", "Jeu des paires", "Memory" };
        // The index i is cast to ZoneControler.Challenge, so these labels must stay in that enum's
        // order. Button names take the enum value's name after "Defi".
        Set(bottomPanel, "buttons", challengeLabels.Select((label, i) =>
            Button(bottom, "Defi" + (ZoneControler.Challenge)i, label, () => interfaceManager.StartChallenge((ZoneControler.Challenge)i, false)).gameObject).ToArray());
        Set(interfaceManager, "bottom", bottom);
        GameObject tokenObject = Node("Jeton", canvas);
        Add<InterfaceObject>(tokenObject);
        Token token = Add<Token>(tokenObject, "nameT", Label(tokenObject, "NomInteraction"));
        token.interactT = Button(tokenObject, "Action", "", token.Execute).GetComponentInChildren<TextMeshProUGUI>();

        // Standard assets: camera switch, level reset, spawned menu.
        GameObject tools = Node("Outils", canvas);
        Add<InterfaceObject>(tools);
        Add<LevelReset>(Picture(tools, "RecommencerNiveau", Sprite("recommencer")).gameObject);
        GameObject prefabs = Node("Prefabs", null, false);
        GameObject options = Node("MenuOptions", prefabs);
        Add<InterfaceObject>(options);
        SceneAndURLLoader loader = Add<SceneAndURLLoader>(options);
        Add<PauseMenu>(Node("Pause", options));
        Button(options, "ChargerMenuPrincipal", "Menu principal", () => loader.SceneLoad("MainMenu"));
        Button(options, "OuvrirSite", "Site du jeu", () => loader.LoadURL("https://example.org/maison-des-objets"));
        Add<MenuSceneLoader>(tools, "menuUI", options);

        // The world.
        Box("Sol", world, new Vector3(0, -0.5f, 15), new Vector3(40, 1, 80));
        Add<PlaceTargetWithMouse>(Node("Cible", world));
        Node("Repere", world).transform.position = new Vector3(2, 0, 7);
        GameObject player = Node("Joueur", world);
        player.tag = "Player";
        player.transform.position = new Vector3(0, 1, -8);
        Add<CharacterController>(player);
        Add<Player>(player, "Kim", kim);
        GameObject playerCamera = Node("CameraJoueur", world);
        playerCamera.tag = "MainCamera";
        playerCamera.transform.position = new Vector3(0, 5, -8);
        Add<Camera>(playerCamera);
        Add<CameraBehavior>(playerCamera, "target", player.transform);
        GameObject topCamera = Node("CameraDessus", world, false);
        // Both cameras carry the MainCamera tag.
        topCamera.tag = "MainCamera";
        topCamera.transform.position = new Vector3(0, 45, 15);
        topCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
        Add<Camera>(topCamera);
        CameraSwitch cameraSwitch = Add<CameraSwitch>(tools, "objects", new[] { playerCamera, topCamera }, "text", UIText(tools, "NomCamera"));
        Button(tools, "CameraSuivante", "Caméra suivante", cameraSwitch.NextCamera);

        string[] zoneNames = { "Salon", "Cuisine", "Chambre", "Salle de bain" };
        ZoneControler.Challenge[] zoneChallenges = { ZoneControler.Challenge.KimAjoute, ZoneControler.Challenge.TriFamille, ZoneControler.Challenge.triPair, ZoneControler.Challenge.Memory };
        string[] doorNames = { "Porte de la cuisine", "Porte de la chambre", "Porte de la salle de bain", "Porte du jardin" };
        var zones = new ZoneControler[4];
        for (int i = 0; i < 4; i++)
        {
            // Zone centres fall at z 5, 15, 25 and 35; each zone is 10 deep, so the zones touch
            // end to end.
            float z = 5 + 10 * i;
            GameObject zone = Box("Zone" + zoneNames[i].Replace(" ", ""), world, new Vector3(0, 2, z), new Vector3(12, 4, 10), true);
            zone.tag = "Zone";
            zones[i] = Add<ZoneControler>(zone, "Name", zoneNames[i], "needingPoints", 3, "maxPoints", 0, "challenge", zoneChallenges[i]);
            // The key sits one unit past the zone centre and starts hidden.
            GameObject key = Box("Cle" + zoneNames[i].Replace(" ", ""), world, new Vector3(0, 1, z + 1), new Vector3(2, 2, 2), true);
            key.tag = "Key";
            key.SetActive(false);
            Add<Key>(key, "zone", zones[i]);
            zones[i].Key = key;
            // z + 5 puts the door on the border with the next zone: 10, 20, 30, 40.
            GameObject door = Box("Porte" + zoneNames[i].Replace(" ", ""), world, new Vector3(0, 1.5f, z + 5), new Vector3(4, 3, 2), true);
            zones[i].Door = Add<EX_Interaction>(door, "anime", Add<Animator>(door), "TriggerName", "OuverturePorte", "Name", doorNames[i], "locked", true);
            // Each zone links to the next; the last one gets no next zone here.
            if (i > 0)
                zones[i - 1].nextZone = zones[i];
            // x 5.5 is just inside the zone's right side, which ends at x 6.
            GameObject board = Box("Tableau" + zoneNames[i].Replace(" ", ""), world, new Vector3(5.5f, 2, z - 3), new Vector3(0.5f, 2, 2));
            board.tag = "Defi";
            // On the interactable layer, so it falls under the Detector's mask.
            board.layer = InteractableLayer;
            Add<TableauDefi>(board, "zoneControler", zones[i]);
        }
        dataBase.zones = zones;
        // The game starts in the first zone, which is also the last unlocked one.
        gameManager.currentZone = zones[0];
        gameManager.lastUnlockedZone = zones[0];

        // Animation triggers along the player's path.
        void Trigger<T>(string name, float z) where T : MonoBehaviour
        {
            // The trigger box stands on the player's path at x 0; the animated object stands aside
            // at x -5 at the same z.
            GameObject box = Box("Declencheur" + name, world, new Vector3(0, 1.5f, z), new Vector3(4, 3, 1), true);
            GameObject animated = Node(name, world);
            animated.transform.position = new Vector3(-5, 1.5f, z);
            Add<T>(box, "anime", Add<Animator>(animated));
        }
        Trigger<DoorControler>("PorteMaison", -4);
        Trigger<EX01_Fenetre>("Fenetre", 2);
        Trigger<Ex22_Tirroir>("TiroirCommode", 12);
        Trigger<EX21_PorteD>("PorteCellier", 17);
        Trigger<ArmoirePorteMiroirGauche>("ArmoireMiroir", 22);
        Trigger<EX24_Porte>("PorteDressing", 27);
        Trigger<EX25_D>("PlacardDroit", 31);
        Trigger<EX25_G>("PlacardGauche", 33);
        Trigger<EX_26_PorteD>("PorteDoucheDroite", 36);
        Trigger<EX_26_PorteG>("PorteDoucheGauche", 38);

        BuildQuestions(dataBase);
        // Object IDs are the row indexes 0 to 11, matching the first twelve names of ReponseObjet;
        // the kitchen uses 12 to 20, in the order of the rest of that list.
        var objects = new InteractableObject[roomObjects.Length];
        for (int i = 0; i < roomObjects.Length; i++)
        {
            // The values are boxed, and unboxing needs the exact type: IDs must be written as int
            // and coordinates as float (3f, not 3), or the casts throw.
            object[] o = roomObjects[i];
            // Each z falls inside the zone its LieuID names. Zone i spans z 10i to 10i + 10, so
            // Lit at z 24 with LieuID 2 stands in the bedroom.
            objects[i] = Interactable<InteractableObject>(world, i, new Vector3((float)o[8], 1, (float)o[9]), (string)o[0],
                (int)o[1], (int)o[2], (int)o[3], (int)o[4], (int)o[5], (int)o[6], (int)o[7]);
        }
        Set(dataBase, "objects", objects);
        Set(challengeManager, "kitchenGame", BuildKitchen(world));

        // Runs after the objects exist, because the panel sizes are counted from them.
        GamePanels.Build(canvas, objects);
        BuildEndPanels(canvas);
    }

    static T Interactable<T>(GameObject parent, int objectID, Vector3 position, string name, int fonction = -1, int quand = -1, int matiere = -1,
        int element = -1, int lieu = 1, int taille = -1, int famille = -1) where T : InteractableObject
    {
        // Spaces are dropped from the object's name only; the sprite and the clip use the
        // lower-case name as it is, e.g. "son_micro-onde".
        GameObject go = Box(name.Replace(" ", ""), parent, position, new Vector3(1, 1, 1));
        go.tag = "Interactable";
        go.layer = InteractableLayer;
        T obj = Add<T>(go, "Image", Sprite(name.ToLower()), "Name", name, "Audio", Clip("son_" + name.ToLower()), "ObjetID", objectID,
            "FonctionID", fonction, "QuandID", quand, "MatiereID", matiere, "ElementID", element, "LieuID", lieu, "TailleID", taille, "FamilleID", famille);
        return obj;
    }

    static SortingGameBController BuildKitchen(GameObject world)
    {
        GameObject kitchen = Node("JeuCuisine", world);
        string[] items = { "Fourchette", "Assiette", "Yaourt", "Pâtes", "Éponge" };
        SortableInteractObject[] sortables = items.Select((n, i) =>
            Interactable<SortableInteractObject>(kitchen, 16 + i, new Vector3(-2 + i, 0.5f, 13), n, famille: 20 + i)).ToArray();
        InteractableStockageObject Storage(string name, int id, float x, int[] goodAnswers, int slots)
        {
            InteractableStockageObject s = Interactable<InteractableStockageObject>(kitchen, id, new Vector3(x, 1, 19), name);
            s.goodAnswers = goodAnswers;
            // All places sit at one point, 2.2 high above the storage.
            s.slots = Enumerable.Range(0, slots).Select(i => Node(s.gameObject.name + "Place" + i, s.gameObject).transform).ToArray();
            foreach (Transform slot in s.slots)
                slot.position = new Vector3(x, 2.2f, 19);
            return s;
        }
        // goodAnswers hold family IDs: Tiroir takes 20 (Fourchette), Placard takes 21, 23 and 24
        // (Assiette, Pâtes, Éponge), and Réfrigérateur takes 22 (Yaourt). Each family belongs to
        // one storage, and each storage has at least as many places as answers.
        var storages = new[]
        {
            Storage("Tiroir", 13, -4, new[] { 20 }, 2),
            Storage("Placard", 14, 0, new[] { 21, 23, 24 }, 3),
            Storage("Réfrigérateur", 15, 4, new[] { 22 }, 2),
        };
        // The table's ID 12 comes just before the storages' 13 to 15.
        InteractableObject table = Interactable<InteractableObject>(kitchen, 12, new Vector3(5, 0.5f, 15), "Table");
        return Add<SortingGameBController>(kitchen, "objects", sortables.Cast<InteractableObject>().ToArray(), "stockObjects", storages,
            "table", table, "ToHideObjects", new GameObject[0]);
    }

    static void BuildQuestions(QuestionDataBase db)
    {
        db.QuestionObjet = "Quel est cet objet ?";
        // This order is the ObjetID order: room objects 0 to 11, then Table 12, the storages 13 to
        // 15 and the kitchen items 16 to 20.
        db.ReponseObjet = roomObjects.Select(o => (string)o[0])
            .Concat(new[] { "Table", "Tiroir", "Placard", "Réfrigérateur", "Fourchette", "Assiette", "Yaourt", "Pâtes", "Éponge" }).ToArray();
        db.QuestionFonction = "À quoi sert-il ?";
        // One answer per FonctionID, in the same order as the room object rows, 0 to 11.
        db.ReponseFonction = new[] { "Regarder des films", "Éclairer", "S'asseoir confortablement", "Faire cuire", "Réchauffer", "Manger la soupe",
            "Dormir", "Jouer", "Ranger les vêtements", "Se sécher", "Se regarder", "Se laver" };
        db.QuestionQuand = "Quand l'utilise-t-on ?";
        // QuandID 0 to 4 indexes these five.
        db.ReponseQuand = new[] { "Le matin", "Le midi", "Le soir", "La nuit", "Toute la journée" };
        db.QuestionMatiere = "En quelle matière est-il ?";
        // MatiereID 0 to 5 indexes these six.
        db.ReponseMatiere = new[] { "Plastique", "Métal", "Tissu", "Bois", "Verre", "Céramique" };
        db.QuestionElement = "Quel élément lui est associé ?";
        db.ReponseElement = new[] { "L'électricité", "L'eau", "Le feu", "L'air" };
        db.QuestionLieu = "Où se trouve-t-il ?";
        // Same order as zoneNames. Interactable defaults LieuID to 1, Cuisine, which is the right
        // place for the kitchen items, since they pass only a family.
        db.ReponseLieu = new[] { "Salon", "Cuisine", "Chambre", "Salle de bain" };
        db.QuestionTaille = "Quelle est sa taille ?";
        // TailleID 0 to 2 indexes these three.
        db.ReponseTaille = new[] { "Plus petit qu'un micro-onde", "Comparable à un micro-onde", "Plus grand qu'un micro-onde" };
        db.QuestionFamille = "À quelle famille appartient-il ?";
        // The array holds 25 entries, so kitchen families 20 to 24 index their own names; entries
        // 6 to 19 are unused.
        var familles = new string[25];
        new[] { "Meuble", "Électroménager", "Vaisselle", "Décoration", "Jouet", "Linge" }.CopyTo(familles, 0);
        new[] { "Couverts", "Assiettes", "Produits frais", "Épicerie", "Produits d'entretien" }.CopyTo(familles, 20);
        // The gaps become empty strings rather than null.
        db.ReponseFamille = familles.Select(f => f ?? "").ToArray();
    }

    static ValidationPopUp BuildPopUp(GameObject canvas)
    {
        GameObject popUp = Node("PopUpValidation", canvas);
        Add<InterfaceObject>(popUp);
        ValidationPopUp validation = Add<ValidationPopUp>(popUp, "unlockText", Label(popUp, "TexteDeblocage"));
        Button(popUp, "FermerPopUp", "Continuer", validation.Close);
        return validation;
    }

    static KIMGame BuildKim(GameObject canvas, KIMDataBase dataBase, ValidationPopUp popUp)
    {
        string[] names = { "Pomme", "Clé", "Crayon", "Ballon", "Livre", "Tasse", "Chapeau", "Montre", "Ciseaux", "Bougie", "Lunettes", "Peigne" };
        // Images follow the names in order: "kim_" plus the lower-case name.
        dataBase.objectNames = names;
        dataBase.objectImages = names.Select(n => Sprite("kim_" + n.ToLower())).ToArray();
        // Built only on the first load of SampleScene; later loads reuse the same assets and their
        // scores.
        kimScorings ??= new[] { "KIM Retiré", "KIM Ajouté", "KIM Intégré", "KIM Mélangé" }.Select(n =>
        {
            GameScoring scoring = ScriptableObject.CreateInstance<GameScoring>();
            Set(scoring, "challengeName", n);
            // Five level entries each, one per level button built below.
            Set(scoring, "gameLevelInfos", new GameLevelInfos[5]);
            return scoring;
        }).ToArray();

        GameObject kim = Node("KIM", canvas);
        Add<InterfaceObject>(kim);
        KIMGame game = Add<KIMGame>(kim, "scoringAssets", kimScorings, "validationPopUp", popUp, "dataBase", dataBase);
        game.TitleT = Label(kim, "Titre");
        game.ConsigneT = Label(kim, "Consigne");
        game.ConsigneBT = Label(kim, "ConsigneB");
        GameObject top = Node("Objets", kim);
        // Six top assets, each with its own name field.
        game.assets = Enumerable.Range(1, 6).Select(i =>
        {
            GameObject go = Node("Objet" + i, top);
            KIMAsset asset = Add<KIMAsset>(go, "image", Picture(go, "Image"), "nameT", Label(go, "Nom"));
            asset.inputField = Add<TMP_InputField>(Node("Saisie", go));
            asset.inputField.onEndEdit.AddListener(_ => asset.ActualizePlayerName());
            return asset;
        }).ToArray();
        GameObject central = Node("Choix", kim);
        Add<GridLayoutGroup>(central);
        // Ten choices and ten selection places, each button passing its own index.
        game.choices = Enumerable.Range(0, 10).Select(i => Picture(Button(central, "Choix" + i, null, () => game.SelectObject(i)).gameObject, "Image")).ToArray();
        GameObject bottom = Node("Selection", kim);
        game.selectedChoicesIc = Enumerable.Range(0, 10).Select(i => Picture(Button(bottom, "Selection" + i, null, () => game.RemoveSelection(i)).gameObject, "Image")).ToArray();
        GameObject numberPanel = Node("ChoixNombre", kim, false);
        Set(game, "topPanel", top);
        Set(game, "centralPanel", central);
        Set(game, "botPanel", bottom);
        Set(game, "selectPanelTypeName", Label(numberPanel, "TypeKim"));
        Set(game, "selectPanelButtons", new GameObject[0]);
        Set(game, "numberSelectionPanel", numberPanel);
        Set(game, "numberValidationButton", Button(numberPanel, "ValiderNombre", "Valider", game.NumberValidation));
        Set(game, "validationButton", Button(kim, "Valider", "Valider", game.PhaseValidation));
        Button(kim, "Infos", "?", game.DisplayInformations);
        Button(kim, "QuitterKim", "Quitter", game.Quit);
        GameObject info = Node("Informations", kim, false);
        InfoPanel infoPanel = Add<InfoPanel>(info, "corpusT", Label(info, "Texte"));
        Button(info, "FermerInfos", "Fermer", infoPanel.Close);
        Set(game, "infoPanel", infoPanel);

        GameObject levels = Node("Niveaux", canvas);
        Add<InterfaceObject>(levels);
        LevelSelectionController selection = Add<LevelSelectionController>(levels, "challengeNameT", Label(levels, "NomDefi"));
        // Five level buttons, matching the five GameLevelInfos of each scoring.
        Set(selection, "buttons", Enumerable.Range(1, 5).Select(i =>
        {
            Button button = Button(levels, "Niveau" + i, null, null);
            LevelSelectionButton level = Add<LevelSelectionButton>(button.gameObject, "difficultyImage", Picture(button.gameObject, "Difficulte"),
                "backImage", button.GetComponent<Image>(), "difficultyText", Label(button.gameObject, "Numero"), "gameNumberText", Label(button.gameObject, "Parties"),
                "validationIcon", Picture(button.gameObject, "Valide", Sprite("valide")).gameObject, "selectedColor", new Color(0.5f, 0.8f, 1));
            button.onClick.AddListener(level.SelectButton);
            return level;
        }).ToArray());
        Button(levels, "Confirmer", "Confirmer", selection.Confirm);
        return game;
    }

    static void BuildEndPanels(GameObject canvas)
    {
        GameObject end = Node("FinDefi", canvas);
        Add<InterfaceObject>(end);
        EndChallengePanel panel = Add<EndChallengePanel>(end, "resultT", Label(end, "Resultat"));
        Button(end, "Recommencer", "Recommencer", panel.Restart);
        Button(end, "QuitterDefi", "Quitter", panel.Quit);
        Set(panel, "passButton", Button(end, "Passer", "Passer", panel.Pass).gameObject);
    }
}
