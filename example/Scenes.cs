// The game's two scenes, built in code since engine scenes are not written: every script of src/
// placed as the game uses it, with the objects that the scripts look up.
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Index i is the price of Car i built below, so Car0 is free; carSelectionScript gets this
    /// same array.
    /// </summary>
    public static readonly int[] CarPrices = { 0, 1500, 3000, 5000 };

    public static void Register()
    {
        // Registration order is the build order: Start gets index 0 and GamePlay index 1, the
        // numbers Application.loadedLevel reports.
        Engine.AddScene("Start", BuildStart);
        Engine.AddScene("GamePlay", BuildGamePlay);
    }

    /// <summary>
    /// Every new object starts active and the active flag is applied last; a child under an
    /// inactive parent is hidden even when active is true.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    /// <summary>
    /// The Collider lets the host's touch and leave commands use the object; they refuse objects
    /// without one.
    /// </summary>
    static GameObject Trigger(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var g = Obj(name, parent, active, tag);
        g.AddComponent<Collider>();
        return g;
    }

    // What both scenes hold: the click sound and the AdMob behaviour.
    static void Common()
    {
        Obj("buttonClick").AddComponent<AudioSource>();
        Obj("Ads").AddComponent<GoogleMobileAdsDemoScript>();
    }

    static void BuildStart()
    {
        Common();
        // The cars stand in the world, shown from the scene's start.
        var holder = Obj("CarHolder");
        // One car per price, Car0 to Car3, under CarHolder.
        for (int i = 0; i < CarPrices.Length; i++) Obj("Car" + i, holder);
        var menu = Obj("Menu");
        var main = Obj("MainMenuScene", menu);
        // Only the main menu screen is shown at first; the other three screens start hidden.
        var cars = Obj("CarSelectionScene", menu, false);
        var levels = Obj("LevelSelectionScene", menu, false);
        var loading = Obj("Loading", menu, false);

        var m = menu.AddComponent<mainMenuScript>();
        m.mainMenuButtons = new[] { "PlayButton", "RateButton", "MoreButton", "ExitButton" }.Select(n => Obj(n, main)).ToArray();
        m.rateDialouge = Obj("rateDialouge", main);
        m.exitDialouge = Obj("exitDialouge", main);
        (m.Loading, m.MainMenuScene, m.CarSelectionScene, m.LevelSelectionScene) = (loading, main, cars, levels);

        var c = holder.AddComponent<carSelectionScript>();
        c.CarPrices = CarPrices;
        c.LeftButton = Obj("LeftButton", cars);
        c.RightButton = Obj("RightButton", cars);
        // These two buttons exist in the screen but are given to no field.
        Obj("SelectButton", cars);
        Obj("BackButton", cars);
        c.Locked = Obj("Locked", cars, false);
        c.BuyButton = Obj("BuyButton", cars);
        c.WatchVideoButton = Obj("WatchVideoButton", cars);
        c.CashText = Label("CashText", cars);
        c.CarPriceText = Label("CarPriceText", cars);
        c.BuyDialougebox = Obj("BuyDialougebox", cars, false);
        c.NotEnoughCashDialouge = Obj("NotEnoughCashDialouge", cars, false);
        (c.Loading, c.MainMenuScene, c.CarSelectionScene, c.LevelSelectionScene) = (loading, main, cars, levels);

        var l = levels.AddComponent<levelSelectionScript>();
        // Lock i is made as the child of LevelButton i, for i from 1 to 10, so locks[0] is Lock1.
        l.locks = Enumerable.Range(1, 10).Select(i => Obj("Lock" + i, Obj("LevelButton" + i, levels))).ToArray();
        // pleaseWait hangs under Menu rather than the level screen, so hiding LevelSelectionScene
        // does not hide it.
        l.pleaseWait = Obj("pleaseWait", menu, false);
        (l.Loading, l.MainMenuScene, l.CarSelectionScene, l.LevelSelectionScene) = (loading, main, cars, levels);
    }

    static void BuildGamePlay()
    {
        Common();
        // The MainCamera tag is what Camera.main looks for.
        var cam = Obj("MainCamera", tag: "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<VehicleCameraController>();
        cam.AddComponent<BikeCamera>();
        cam.AddComponent<SmoothLookAt>();
        var n = cam.AddComponent<nitroEffect>();
        (n.burner, n.burner1, n.light11) = (Obj("burner", cam), Obj("burner1", cam), Obj("light11", cam));
        n.light11.AddComponent<Light>();

        var ui = Obj("GameUI");
        var g = ui.AddComponent<gamePlayScript>();
        var nitro = Obj("NitroButton", ui);
        nitro.AddComponent<cameraFar>();
        g.GameButtons = new[] { Obj("PauseButton", ui), nitro };
        g.ObjectiveDialougeBox = Obj("ObjectiveDialougeBox", ui);
        // LevelText is a child of the objective box, so it shows and hides with it.
        Label("LevelText", g.ObjectiveDialougeBox);
        g.TimeText = Label("TimeText", ui);
        g.FailImg = Obj("FailImg", ui, false);
        g.CompImg = Obj("CompImg", ui, false);
        g.Loading = Obj("Loading", ui, false);
        g.pleaseWait = Obj("pleaseWait", ui, false);
        g.PauseDialougeBox = Obj("PauseDialougeBox", ui, false);
        g.GameCompleteDialouge = Obj("GameCompleteDialouge", ui, false);
        g.GameFailDialouge = Obj("GameFailDialouge", ui, false);

        // Ten hidden root levels, Level1 to Level10; Levels[0] is Level1.
        g.Levels = Enumerable.Range(1, 10).Select(i => Obj("Level" + i, active: false)).ToArray();
        g.levelPos = g.Levels.Select((level, i) => Obj("StartPoint" + (i + 1), level)).ToArray();
        // Each start point gets its own pose, so bikes can be checked against the right one:
        // StartPoint3 (i = 2) sits at (200, 0, 0) with rotation (0, 0.2, 0, 1).
        foreach (var (start, i) in g.levelPos.Select((s, i) => (s, i)))
            (start.transform.position, start.transform.rotation) = (new Vector3(100 * i, 0, 0), new Quaternion(0, 0.1f * i, 0, 1));

        var points = Obj("checkPointParent");
        // CheckPoint2 and FinalPoint start hidden; the two checkpoints share the checkPoint tag,
        // while FinalPoint has finalPoint.
        Trigger("CheckPoint1", points, tag: "checkPoint");
        Trigger("CheckPoint2", points, false, "checkPoint");
        Trigger("FinalPoint", points, false, "finalPoint");
        Trigger("Finish").AddComponent<gameCompleteScript>();
        Trigger("FailZone").AddComponent<gameFailScript>();
        Trigger("Water", tag: "water");
        Trigger("Front", tag: "front");
        Trigger("Back", tag: "back");

        var manager = Obj("vehicleManager");
        manager.AddComponent<VehicleStandardInput>();
        // Four hidden bikes tagged Player, each with a Collider so it can touch the triggers.
        var bikes = Enumerable.Range(1, 4).Select(i => Trigger("Bike" + i, manager, false, "Player")).ToArray();
        foreach (var (bike, i) in bikes.Select((b, i) => (b, i + 1)))
        {
            bike.AddComponent<checkPointScript>();
            bike.AddComponent<waterParticleScript>();
            bike.AddComponent<checkScript>();
            // Rider i sits four levels below bike i, under Body, Player and Root.
            Obj("Rider" + i, Obj("Root", Obj("Player", Obj("Body", bike))));
        }
        manager.AddComponent<vehicleManagerScript>().playerCars = bikes;
        (g.Bike1, g.Bike2, g.Bike3, g.Bike4) = (bikes[0], bikes[1], bikes[2], bikes[3]);
    }
}
