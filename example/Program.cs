// The start: does the engine host's part for the game's scripts on the stand-in engine in stubs/.
// It builds the scenes that the scripts name, as a Unity scene file would hold them, and plays them
// from typed commands, one a line; each is followed by a frame, and what changed is printed.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
    static string loaded;
    static int printedShown;
    static string screenShown;

    public static void Main() {
        Boot();
        Step(1);
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null) {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = 1;
            try {
                switch (words.FirstOrDefault()) {
                    case "click": EngineHost.Click(Number(words[1]), Number(words[2])); break;
                    case "key": EngineHost.PressKey(Enum.Parse<KeyCode>(words[1], true)); break;
                    case "cross": Cross(words[1]); break;
                    case "hit": Hit(words[1]); break;
                    case "wait": frames = (int)Math.Round(Number(words[1]) / Time.captureDeltaTime); break;
                    case "screen": Screen.SetResolution((int)Number(words[1]), (int)Number(words[2]), true); break;
                    case "level": Application.LoadLevel(string.Join(" ", words.Skip(1))); break;
                    default: throw new FormatException("unknown command");
                }
            } catch (Exception e) {
                Console.WriteLine($"{line}: {e.Message}; commands: click X Y, key escape, cross TAG, hit target1|target2, wait SECONDS, screen W H, level NAME");
                continue;
            }
            Step(frames);
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Runs the frames, and one more for each level loaded so that its screen shows,
    /// printing after each what the engine printed, the level loaded and a changed screen.</summary>
    static void Step(int frames) {
        for (int i = 0; i < frames; i++) {
            loaded = null;
            EngineHost.Frame();
            foreach (string printed in EngineHost.printed.Skip(printedShown)) Console.WriteLine(printed);
            printedShown = EngineHost.printed.Count;
            if (loaded != null) {
                Console.WriteLine("level " + loaded);
                frames++;
            }
            string screen = string.Join(Environment.NewLine, EngineHost.drawn.Select(drawn => "  " + drawn));
            if (screen != screenShown) Console.WriteLine("screen:" + Environment.NewLine + screen);
            screenShown = screen;
        }
    }

    /// <summary>A new player with the game's scenes, the first scene's sound object, and the main
    /// menu on its way.</summary>
    public static void Boot() {
        EngineHost.Reset();
        printedShown = 0;
        screenShown = "";
        Scene("mainMenuScene", () => Script<MainMenuController_Script>("mainMenu"));
        Scene("settingsSoundMenu", () => { });
        Scene("carGarageScene", Garage);
        Scene("levelScene", () => Script<LevelController_Script>("levelSelect"));
        Scene("loadingScene", () => Script<LoadingScript>("loading"));
        for (int level = 1; level <= 4; level++) Scene("gamePlayScene " + level, Race);
        Scene("gameOverScene", () => Script<GameOverController_Script>("results"));
        Scene("creditsScene", () => Script<CreditsController_Script1>("credits"));
        Scene("moreGamesScene", () => Script<MoreGamesController_Script>("moreGames"));
        StartUpSoundController_Script sounds = Script<StartUpSoundController_Script>("startUpSound");
        sounds.buttonClick = sounds.gameObject.AddComponent<AudioSource>();
        sounds.buttonClick.clip = new AudioClip { name = "buttonSound" };
        sounds.menuBGMusic = sounds.gameObject.AddComponent<AudioSource>();
        sounds.menuBGMusic.clip = new AudioClip { name = "menuBGMusic" };
        Application.LoadLevel("mainMenuScene");
    }

    static void Scene(string name, Action build) => EngineHost.scenes[name] = () => {
        loaded = name;
        build();
    };

    /// <summary>A new object with the script, its GUIStyle and Texture fields given blank
    /// placeholders named after the field.</summary>
    static T Script<T>(string name) where T : MonoBehaviour, new() {
        T script = new GameObject(name).AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields()) {
            if (field.FieldType == typeof(GUIStyle)) field.SetValue(script, new GUIStyle { name = field.Name });
            if (field.FieldType == typeof(Texture)) field.SetValue(script, new Texture { name = field.Name });
        }
        return script;
    }

    static void Garage() {
        GarageController_Script garage = Script<GarageController_Script>("garage");
        garage.grageCarsArray = new GameObject[6];
        for (int i = 0; i < 6; i++) {
            GameObject car = new GameObject("garageCar " + (i + 1));
            car.AddComponent<Rigidbody>();
            GarageCar_Script script = car.AddComponent<GarageCar_Script>();
            script.FrontLeftWheel = car.AddComponent<WheelCollider>();
            script.FrontRightWheel = car.AddComponent<WheelCollider>();
            script.GearRatio = new float[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
            car.SetActive(false);
            garage.grageCarsArray[i] = car;
        }
        garage.targetArray = new GameObject[] {
            Script<GarageTarget1Controller_Script>("target1").gameObject,
            Script<GarageTarget2Controller_Script1>("target2").gameObject
        };
        foreach (GameObject target in garage.targetArray) target.AddComponent<Collider>();
    }

    static void Race() {
        Script<FinishLineController_Script>("finishLine").gameObject.AddComponent<Collider>().isTrigger = true;
        GameObject manager = Script<Timer_Script>("raceManager").gameObject;
        manager.AddComponent<carsController_Script>();
        Script<PauseController_Script>("pause");
        foreach (string tag in new[] { "playerCar", "enemyCar1", "enemyCar2", "enemyCar3", "enemyCar4", "enemyCar5" }) {
            new GameObject(tag) { tag = tag }.AddComponent<Collider>();
        }
    }

    /// <summary>The car with that tag enters the finish line's trigger.</summary>
    public static void Cross(string tag) =>
        EngineHost.objects.First(o => o.name == "finishLine").SendMessage("OnTriggerEnter", GameObject.FindGameObjectsWithTag(tag)[0].collider);

    /// <summary>The garage car on show collides with the named target, unless the target is a
    /// trigger, which a car passes through.</summary>
    public static void Hit(string target) {
        GameObject hit = EngineHost.objects.First(o => o.name == target);
        if (!hit.collider.isTrigger) hit.SendMessage("OnCollisionEnter", new Collision());
    }
}
