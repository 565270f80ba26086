// The example host's scenes: the garage ("Garage") and the race scene ("Scene"), built from plain
// GameObjects and wired as the Unity editor would wire them. Art is left out: objects are blank.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // The three vehicles of both scenes; the first is the police car.
    static readonly string[] vehicleNames = { "Police", "Sports", "Truck" };

    // Builds the named scene; false when it is not part of this project.
    public static bool Build(string sceneName)
    {
        if (sceneName == "Garage") { Garage(); }
        else if (sceneName == "Scene") { Race(); }
        return sceneName == "Garage" || sceneName == "Scene";
    }

    static void Garage()
    {
        // Garage, upgrades and navigation.
        GameObject garage = Make("Garage");
        GarageSystem garageSystem = garage.AddComponent<GarageSystem>();
        UpgradesSystem upgrades = garageSystem.UpgradesSystem = garage.AddComponent<UpgradesSystem>();
        upgrades.GarageSystem = garageSystem;
        garageSystem.vehicles = vehicleNames.Select(n => Make(n)).ToArray();
        garageSystem.prices = new[] { 0, 15000, 30000 };
        garageSystem.mainCamera = Make("OrbitCamera").AddComponent<bl_CameraOrbit>();
        garageSystem.arrowLeft = Make("ArrowLeft");
        garageSystem.arrowRight = Make("ArrowRight");
        garageSystem.coinsText = Label("CoinsText", null);
        upgrades.speed = new[] { 180, 240, 140 };
        upgrades.power = new[] { 1500, 2200, 2800 };
        upgrades.brakes = new[] { 2000, 2500, 3000 };
        upgrades.speedText = Label("SpeedText", null);
        upgrades.powerText = Label("PowerText", null);
        upgrades.brakesText = Label("BrakesText", null);
        NavigationGarage navigation = Make("Navigation").AddComponent<NavigationGarage>();
        navigation.GarageSystem = garageSystem;
        navigation.loadingScreen = Make("LoadingScreen");
    }

    static void Race()
    {
        // Two terrains, two levels each; camera, water and HUD.
        LevelSelection levelSelection = Make("LevelSelection").AddComponent<LevelSelection>();
        levelSelection.terrains = new[] { Make("Terrain0"), Make("Terrain1") };
        levelSelection.levels = Enumerable.Range(0, 4).Select(Level).ToArray();
        RCCCarCamera camera = Make("Camera").AddComponent<RCCCarCamera>();
        Make("Water").AddComponent<WaterTrigger>().Camera = camera;
        GameHUD hud = Make("HUD").AddComponent<GameHUD>();
        hud.pointsValue = Label("PointsText", hud.gameObject);
        hud.driftBonus = Label("DriftBonusText", hud.gameObject);

        // Vehicles with their arrows; the police car's lights and the siren button.
        VehicleSelection vehicleSelection = Make("VehicleSelection").AddComponent<VehicleSelection>();
        vehicleSelection.Camera = camera;
        vehicleSelection.vehicles = vehicleNames.Select(n => Car(n, hud)).ToArray();
        vehicleSelection.arrows = vehicleSelection.vehicles.Select(v => v.transform.Find("Arrow").gameObject).ToArray();
        GameObject siren = Make("SirenButton");
        siren.AddComponent<AudioSource>();
        PoliceLights lights = vehicleSelection.vehicles[0].AddComponent<PoliceLights>();
        lights.policeLightsController = siren.AddComponent<PoliceLightsController>();
        lights.policeLightsController.lightTime = 20;
        lights.light1 = Make("Light1", vehicleSelection.vehicles[0]);
        lights.light2 = Make("Light2", vehicleSelection.vehicles[0]);

        // Navigation and its dialogs, the crash icon on the crash dialog.
        GameObject navigationObject = Make("Navigation");
        NavigationGame navigation = navigationObject.AddComponent<NavigationGame>();
        Dialogs dialogs = navigation.Dialogs = navigationObject.AddComponent<Dialogs>();
        dialogs.dialogs = new[] { "PauseDialog", "CrashDialog", "LevelCompletedDialog", "GameCompletedDialog" }.Select(n => Make(n, navigationObject)).ToArray();
        navigation.bonusPointsForLevelCompletion = Label("LevelBonusText", dialogs.dialogs[2]);
        navigation.bonusPointsForGameCompletion = Label("GameBonusText", dialogs.dialogs[3]);
        navigation.loadingScreen = Make("LoadingScreen", navigationObject);
        CrashIcon crashIcon = Make("CrashIcon").AddComponent<CrashIcon>();
        crashIcon.gameName = "racer";
        crashIcon.icons = new[] { Make("CrashIconImage", dialogs.dialogs[1]) };
        crashIcon.icons[0].AddComponent<Image>();
    }

    // A hidden level: start marker, three checkpoints, a finish line on odd levels; level 2
    // ignores the water.
    static GameObject Level(int index)
    {
        GameObject level = Make("Level" + index);
        level.SetActive(false);
        level.AddComponent<WaterIgnore>().ignore = index == 2;
        Transform start = Make("Start", level).transform;
        start.gameObject.AddComponent<Renderer>();
        start.position = new Vector3(index * 100, 0, 0);
        start.eulerAngles = new Vector3(0, 90, 0);
        level.AddComponent<LevelConfiguration>().start = start;
        GameObject route = Make("Checkpoints", level);
        CheckpointController checkpointController = route.AddComponent<CheckpointController>();
        checkpointController.finish_level_bonus = 500;
        for (int i = 1; i <= 3; i++)
        {
            GameObject checkpoint = Make("Checkpoint" + i, route);
            checkpoint.transform.position = start.position + new Vector3(100 * i, 0, 100);
            checkpoint.AddComponent<Collider>();
            checkpoint.AddComponent<CheckpointTrigger>().CheckpointController = checkpointController;
        }
        if (index % 2 == 1)
        {
            GameObject finish = Make("Finish", level);
            finish.AddComponent<Collider>();
            finish.AddComponent<FinishTrigger>();
        }
        return level;
    }

    // A player car with its inside camera, arrow, crash detection and drift bonus.
    static GameObject Car(string carName, GameHUD hud)
    {
        GameObject car = Make(carName);
        car.tag = "Player";
        car.AddComponent<Collider>();
        Make("InsideCamera", car);
        Make("Arrow", car);
        car.AddComponent<CrashDetection>();
        DriftBonus driftBonus = car.AddComponent<DriftBonus>();
        driftBonus.CarController = car.AddComponent<RCCCarControllerV2>();
        driftBonus.GameHUD = hud;
        driftBonus.speed_threshold = 80;
        driftBonus.bonus_points = 250;
        return car;
    }

    static GameObject Make(string objectName, GameObject parent = null)
    {
        GameObject o = new GameObject(objectName);
        o.transform.parent = parent?.transform;
        return o;
    }

    // A text showing its name until a script sets it.
    static Text Label(string objectName, GameObject parent)
    {
        Text label = Make(objectName, parent).AddComponent<Text>();
        label.text = objectName;
        return label;
    }
}
