using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs as the example host joins them: a booted player with the game's scenes, frames,
/// clicks in screen pixels (1024x768 unless a test says otherwise) and the host's crossings.
/// </summary>
public class GameTests {
    /// <summary>
    /// Program.Boot only queues the main menu. The first frame starts the sound object and loads
    /// the menu at its end, and the second frame starts the menu script and draws it.
    /// </summary>
    static void Boot(string level = null) {
        Program.Boot();
        Frames(2);
        if (level != null) Load(level);
    }

    /// <summary>
    /// A level is loaded at the end of the first frame, and its new scripts only start and draw in
    /// the second, because OnGUI runs only on started scripts.
    /// </summary>
    static void Load(string level) {
        Application.LoadLevel(level);
        Frames(2);
    }

    static void Frames(int count = 1) {
        for (int i = 0; i < count; i++) EngineHost.Frame();
    }

    /// <summary>
    /// Frame hands the click to one OnGUI pass and then clears it, so the next drawing pass shows
    /// the screen after the click.
    /// </summary>
    static void Click(float x, float y) {
        EngineHost.Click(x, y);
        Frames();
    }

    /// <summary>
    /// Frame clears the pressed keys when it ends, so Escape is seen in exactly one frame.
    /// </summary>
    static void Escape() {
        EngineHost.PressKey(KeyCode.Escape);
        Frames();
    }

    /// <summary>
    /// A drawn line holds its text or, when the text is empty, its style's name. Program.Script
    /// names each style after its field, so a style such as "quitLayerStyle" can be searched for.
    /// </summary>
    static bool Shows(string text) => EngineHost.drawn.Any(drawn => drawn.Contains(text));

    /// <summary>Race level 1, crossing the finish line with each tag in turn, a second apart.</summary>
    static void Race(params string[] tags) {
        PlayerPrefs.SetInt("LevelNumer", 1);
        Load("gamePlayScene 1");
        foreach (string tag in tags) {
            // Cross sends OnTriggerEnter outside any frame. Each of the 50 frames then adds 0.02 s
            // at a time scale of 1, which makes one second per crossing.
            Program.Cross(tag);
            Frames(50);
        }
    }

    [Fact]
    public void PlayOnScaledScreenLoadsGarageWithButtonSound() {
        Boot();
        Screen.SetResolution(2048, 1536, true);
        // Inside Play only once the layout is scaled by 2.
        Click(600, 600);
        Assert.Equal("carGarageScene", Application.loadedLevelName);
        // Last is used because the menu music was already printed at boot; the click sound must
        // come after it.
        Assert.Equal("AudioSource plays buttonSound", EngineHost.printed.Last());
    }

    [Fact]
    public void MainMenuSharesAndQuitPanelClosesOrQuits() {
        Boot();
        Click(200, 690);
        Assert.Contains("Share \"Lets Drive Formula Car\" https://play.google.com/store/apps/details?id=com.example.speedgame", EngineHost.printed);
        // Escape opens the quit panel. A click at 200,560 closes it, and after a second Escape a
        // click at 200,420 calls Application.Quit, which clears isPlaying.
        Escape();
        Assert.True(Shows("quitLayerStyle"));
        Click(200, 560);
        Assert.True(Shows("titleLayerStyle"));
        Escape();
        Click(200, 420);
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void GarageShowsNextCarOnlyAfterTargetAndRaceLoadsLevelSelect() {
        Boot("carGarageScene");
        // FindObjectOfType looks only at active objects, and the garage script's object is active.
        GameObject[] cars = ((GarageController_Script)UnityEngine.Object.FindObjectOfType(typeof(GarageController_Script))).grageCarsArray;
        Assert.True(cars[0].activeSelf);
        Click(950, 380);
        // Before target1 is hit, the same click leaves the second car hidden.
        Assert.False(cars[1].activeSelf);
        Program.Hit("target1");
        Click(950, 380);
        Assert.True(cars[1].activeSelf);
        Program.Hit("target2");
        Frames();
        Assert.False(cars[0].activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedPlayerCar"));
        Click(900, 700);
        Assert.Equal("levelScene", Application.loadedLevelName);
    }

    [Fact]
    public void ShowroomCarShiftsGearsAndFreezes() {
        Boot("carGarageScene");
        GarageCar_Script car = EngineHost.objects.First(o => o.name == "garageCar 1").GetComponent<GarageCar_Script>();
        // 1000 rpm in gear 0 (4.31) is over MaxEngineRPM: the first gear under it is 1 (2.71).
        car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 1000;
        Frames();
        Assert.Equal(1, car.CurrentGear);
        // 500 rpm in gear 5 (0.93) is under MinEngineRPM: the last gear over it is 1.
        car.CurrentGear = 5;
        car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 500;
        Frames();
        Assert.Equal(1, car.CurrentGear);
        Assert.True(car.FrontLeftWheel.motorTorque > 0);
        GarageCar_Script.freezeCar = true;
        Frames(2);
        Assert.Equal(0, car.FrontLeftWheel.motorTorque);
        Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, car.rigidbody.constraints);
    }

    [Fact]
    public void LockedLevelShowsPopupAndUnlockedLevelLoads() {
        Boot("levelScene");
        // The popup's cross lies inside the level 2 button: the click that opens it doesn't close it.
        Click(820, 290);
        Assert.True(Shows("To Unlock:\\nCross Finish Line atleast 3rd in Level 1"));
        Click(820, 290);
        Assert.False(Shows("To Unlock"));
        PlayerPrefs.SetInt("Level3Unlocked", 1);
        // With level 3 unlocked in PlayerPrefs, its button saves LevelNumer 3 and the loading
        // scene follows.
        Click(300, 550);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNumer"));
        Assert.Equal("loadingScene", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingSceneLoadsTheSavedLevel() {
        Boot();
        PlayerPrefs.SetInt("LevelNumer", 3);
        Load("loadingScene");
        // Two frames are enough: the loading scene is built in the first, and the saved level is
        // loaded by the end of the second.
        Assert.Equal("gamePlayScene 3", Application.loadedLevelName);
    }

    [Fact]
    public void PlayersThirdCrossingRanksCarsAndEndsRace() {
        Boot();
        Race("enemyCar1", "enemyCar1", "enemyCar1", "playerCar", "enemyCar3", "playerCar");
        // Two player crossings don't end the race; the third does.
        Assert.Equal("gamePlayScene 1", Application.loadedLevelName);
        Program.Cross("playerCar");
        Frames();
        Assert.Equal(new[] { 3, 3, 1, 0 }, new[] { carsController_Script.player_lapCount, carsController_Script.enemy1_lapCount,
            carsController_Script.enemy3_lapCount, carsController_Script.enemy2_lapCount });
        // Unfinished cars rank behind the player, fewer crossings last.
        Assert.Equal(new[] { "Enemy 1", "Player", "Enemy 3", "Enemy 2", "Enemy 4", "Enemy 5" },
            Timer_Script.timePositionArray.Select(time => Timer_Script.tempHash[time]));
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerPosition"));
        // One play comes from the boot's Start and one more from the end of the race.
        Assert.Equal(2, EngineHost.printed.Count(line => line == "AudioSource plays menuBGMusic"));
        Assert.Equal("gameOverScene", Application.loadedLevelName);
        Load("gamePlayScene 1");
        // The reload's second frame runs Start on carsController_Script and Timer_Script, zeroing
        // their statics.
        Assert.Equal(0, carsController_Script.player_lapCount);
        Assert.Equal(0, Timer_Script.enemy1_Timer);
    }

    [Fact]
    public void ResultsListTimesUnlockOnceAndRestart() {
        Boot();
        GameObject kept = new GameObject("kept") { tag = "destroyObjectOnRestart" };
        // DontDestroyOnLoad keeps this object through every level load, so only the restart click,
        // looking for its tag, can remove it.
        UnityEngine.Object.DontDestroyOnLoad(kept);
        Race("enemyCar1", "enemyCar1", "enemyCar1", "enemyCar2", "enemyCar2", "enemyCar2", "playerCar", "playerCar", "playerCar");
        // The timer reaches 0.02 in the race's first started frame and gains 1.00 per crossing.
        // Enemy 1's third crossing comes at 2.02 and the player's at 8.02, and unfinished enemy 3
        // gets 8.02 + 30 + 3 = 41.02.
        Assert.Equal(new[] { "Enemy 1", "Enemy 2", "Player", "Enemy 3", "Enemy 4", "Enemy 5",
            "00:02:02", "00:05:02", "00:08:02", "00:41:02", "00:42:02", "00:43:02", "Level 2 Unlocked" },
            EngineHost.drawn.Where(drawn => drawn.StartsWith("label")).Select(drawn => drawn.Split('"')[1]));
        Click(800, 650);
        Assert.DoesNotContain(kept, EngineHost.objects);
        Assert.Equal("loadingScene", Application.loadedLevelName);
        Load("gameOverScene");
        // Loading the results again must not repeat the unlock line.
        Assert.False(Shows("Unlocked"));
    }

    [Theory]
    [InlineData(1, 3, "Level2Unlocked", 1)]
    [InlineData(1, 4, "Level2Unlocked", 0)]
    [InlineData(2, 2, "Level3Unlocked", 1)]
    [InlineData(2, 3, "Level3Unlocked", 0)]
    [InlineData(3, 1, "Level4Unlocked", 1)]
    [InlineData(3, 2, "Level4Unlocked", 0)]
    public void EachLevelUnlocksAtItsPlace(int level, int position, string unlocked, int expected) {
        EngineHost.Reset();
        PlayerPrefs.SetInt("LevelNumer", level);
        PlayerPrefs.SetInt("PlayerPosition", position);
        // The method is called directly on a script with no GameObject. The rows show the place
        // each level needs: 3rd or better for level 1, 2nd for level 2 and 1st for level 3.
        new GameOverController_Script().levelUnlockingManagment();
        Assert.Equal(expected, PlayerPrefs.GetInt(unlocked));
    }

    [Fact]
    public void RaceTimesShowAsMinutesSecondsHundredths() {
        // 95.27 gives 9527 hundredths: 9527/6000 = 1 minute, 95 % 60 = 35 seconds and 27
        // hundredths. Rounding absorbs the float error in 95.27f·100.
        Assert.Equal("01:35:27", Timer_Script.setTimeFormatforDisplay(95.27f));
    }

    [Fact]
    public void PauseStopsTimeAndMutesUntilResumeOrEscapeAndMainMenuPlaysMenuMusic() {
        Boot();
        Race();
        SoundController_Script.EVolume = SoundController_Script.LVolume = 0.5f;
        // The pause sets timeScale to 0, and Time.deltaTime is scaled by it, so
        // Timer_Script.Update adds nothing for the ten frames.
        Click(960, 230);
        float clock = Timer_Script.timer;
        Frames(10);
        Assert.Equal(clock, Timer_Script.timer);
        Assert.Equal(new[] { 0f, 0f, 0f }, new[] { Time.timeScale, SoundController_Script.EVolume, SoundController_Script.LVolume });
        Assert.True(PlayerCar_Script.disableControls);
        Click(700, 410);
        // Resume restores the time scale and EVolume, but LVolume stays at 0.
        Assert.Equal(new[] { 1f, 1f, 0f }, new[] { Time.timeScale, SoundController_Script.EVolume, SoundController_Script.LVolume });
        Assert.False(PlayerCar_Script.disableControls);
        Click(960, 230);
        Escape();
        Assert.Equal(new[] { 1f, 1f }, new[] { Time.timeScale, SoundController_Script.EVolume });
        Assert.False(PlayerCar_Script.disableControls);
        Click(960, 230);
        Click(250, 410);
        Assert.Equal("mainMenuScene", Application.loadedLevelName);
        // One more frame starts the menu scene's scripts, after which the menu music is the last
        // line printed.
        Frames();
        Assert.Equal("AudioSource plays menuBGMusic", EngineHost.printed.Last());
    }

    [Theory]
    [InlineData("creditsScene")]
    [InlineData("moreGamesScene")]
    public void BackLoadsMainMenu(string scene) {
        Boot(scene);
        Click(150, 700);
        Assert.Equal("mainMenuScene", Application.loadedLevelName);
    }

    [Fact]
    public void SortArrayOrdersByNumericNameAndRejectsOthers() {
        // The names are ordered as numbers, so "10" comes after "7", which a string sort would not
        // do.
        GameObject[] sorted = SortingGO_Script.SortArray(new[] { new GameObject("10"), new GameObject("2"), new GameObject("7") });
        Assert.Equal(new[] { "2", "7", "10" }, sorted.Select(o => o.name));
        Assert.Throws<FormatException>(() => SortingGO_Script.SortArray(new[] { new GameObject("x"), new GameObject("1") }));
    }

    [Fact]
    public void ExampleReportsTheLevelsThatTypedClicksLoad() {
        StringWriter output = new StringWriter();
        // ReadLine returns null after the second line, which ends Main's loop. Step prints "level
        // NAME" each time a scene builder runs.
        Console.SetIn(new StringReader("click 200 290\nclick 900 700\n"));
        Console.SetOut(output);
        Program.Main();
        Assert.Contains("level carGarageScene", output.ToString());
        Assert.Contains("level levelScene", output.ToString());
    }
}
