/*
 * Runs the results screen shown after a race. Start first grants level unlocks from the finished
 * level number and the player's position stored in PlayerPrefs, and makes sure each unlock-banner
 * flag exists. OnGUI then draws the six-row results table from Timer_Script's static arrays, the
 * unlock banners, and the Restart and Main Menu buttons. OnDestroy clears a banner flag once its
 * level is unlocked, so each banner appears only on the first results screen after the unlock.
 */
using System;
using UnityEngine;

[Serializable]
public class GameOverController_Script : MonoBehaviour {
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    private GameObject[] destroyObjects;
    public StartUpSoundController_Script startUpSoundController;
    public GUIStyle bgLayerStyle;
    public GUIStyle labelsSyle;
    public GUIStyle restartButtonSyle;
    public GUIStyle mainMenuButtonSyle;
    public GameOverController_Script() {
        originalWidth = 1024f;
        originalHeight = 768f;
    }

    public virtual void Start() {
        levelUnlockingManagment();
        // A missing flag defaults to 1, meaning that level's banner is still pending; an existing
        // value, including 0 after the banner was shown, is left alone.
        if (PlayerPrefs.HasKey("displayLevel2UnlockedTag")) print("haskey"); else PlayerPrefs.SetInt("displayLevel2UnlockedTag", 1);
        if (PlayerPrefs.HasKey("displayLevel3UnlockedTag")) print("haskey"); else PlayerPrefs.SetInt("displayLevel3UnlockedTag", 1);
        if (PlayerPrefs.HasKey("displayLevel4UnlockedTag")) print("haskey"); else PlayerPrefs.SetInt("displayLevel4UnlockedTag", 1);
        // The list is collected once here so that Restart can destroy these objects before
        // reloading; objects tagged later are not in it.
        destroyObjects = GameObject.FindGameObjectsWithTag("destroyObjectOnRestart");
        startUpSoundController = (StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
        PlayerPrefs.SetInt("Paisay", 1);
    }

    public virtual void Update() {
    }

    public virtual void OnGUI() {
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix;
        GUI.skin = skin;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.skin.label.fontSize = 30;
        GUI.Box(new Rect(0, 0, originalWidth, originalHeight), string.Empty, bgLayerStyle);
        if (GUI.Button(new Rect(710, 622, 190, 70), string.Empty, restartButtonSyle)) {
            startUpSoundController.SendMessage("playButtonSound");
            foreach (GameObject destroyObject in destroyObjects) {
                UnityEngine.Object.Destroy(destroyObject);
            }
            Application.LoadLevel("loadingScene");
        }

        if (GUI.Button(new Rect(125, 622, 190, 70), string.Empty, mainMenuButtonSyle)) {
            startUpSoundController.SendMessage("playButtonSound");
            MainMenuController_Script.isFromGamePlay = false;
            Application.LoadLevel("mainMenuScene");
            PlayerPrefs.SetInt("Paisay", 1);
        }

        // Each entry of timePositionArray serves twice: as the key into tempHash for the left
        // column and, cast to float, as the time formatted for the right column. Rows step 40
        // units down from y=330, so indices 0 to 5 must all be present.
        GUI.Label(new Rect(480, 330, 400, 400), Timer_Script.tempHash[Timer_Script.timePositionArray[0]].ToString(), labelsSyle);
        GUI.Label(new Rect(480, 370, 200, 200), Timer_Script.tempHash[Timer_Script.timePositionArray[1]].ToString(), labelsSyle);
        GUI.Label(new Rect(480, 410, 200, 200), Timer_Script.tempHash[Timer_Script.timePositionArray[2]].ToString(), labelsSyle);
        GUI.Label(new Rect(480, 450, 200, 200), Timer_Script.tempHash[Timer_Script.timePositionArray[3]].ToString(), labelsSyle);
        GUI.Label(new Rect(480, 490, 200, 200), Timer_Script.tempHash[Timer_Script.timePositionArray[4]].ToString(), labelsSyle);
        GUI.Label(new Rect(480, 530, 200, 200), Timer_Script.tempHash[Timer_Script.timePositionArray[5]].ToString(), labelsSyle);
        GUI.Label(new Rect(660, 330, 400, 400), Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[0]), labelsSyle);
        GUI.Label(new Rect(660, 370, 200, 200), Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[1]), labelsSyle);
        GUI.Label(new Rect(660, 410, 200, 200), Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[2]), labelsSyle);
        GUI.Label(new Rect(660, 450, 200, 200), Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[3]), labelsSyle);
        GUI.Label(new Rect(660, 490, 200, 200), Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[4]), labelsSyle);
        GUI.Label(new Rect(660, 530, 200, 200), Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[5]), labelsSyle);
        // All three banners share one rectangle, so if more than one is pending, their texts
        // overlap. PlayerPrefs.GetInt returns 0 for an absent unlock key, which keeps that banner
        // hidden.
        if (PlayerPrefs.GetInt("displayLevel2UnlockedTag") == 1 && PlayerPrefs.GetInt("Level2Unlocked") == 1) {
            GUI.Label(new Rect(370, 640, 400, 400), "Level 2 Unlocked", labelsSyle);
        }

        if (PlayerPrefs.GetInt("displayLevel3UnlockedTag") == 1 && PlayerPrefs.GetInt("Level3Unlocked") == 1) {
            GUI.Label(new Rect(370, 640, 400, 400), "Level 3 Unlocked", labelsSyle);
        }

        if (PlayerPrefs.GetInt("displayLevel4UnlockedTag") == 1 && PlayerPrefs.GetInt("Level4Unlocked") == 1) {
            GUI.Label(new Rect(370, 640, 400, 400), "Level 4 Unlocked", labelsSyle);
        }

        GUI.matrix = svMat;
    }

    /// <summary>
    /// The thresholds by level are: level 1 needs a position below 4, level 2 below 3, and level 3
    /// below 2. For example, LevelNumer 1 with PlayerPosition 3 gives 3 &lt; 4 and sets
    /// Level2Unlocked. This method only ever sets an unlock to 1 and never clears one.
    /// </summary>
    public virtual void levelUnlockingManagment() {
        if (PlayerPrefs.GetInt("LevelNumer") == 1 && PlayerPrefs.GetInt("PlayerPosition") < 4) PlayerPrefs.SetInt("Level2Unlocked", 1);
        if (PlayerPrefs.GetInt("LevelNumer") == 2 && PlayerPrefs.GetInt("PlayerPosition") < 3) PlayerPrefs.SetInt("Level3Unlocked", 1);
        if (PlayerPrefs.GetInt("LevelNumer") == 3 && PlayerPrefs.GetInt("PlayerPosition") < 2) PlayerPrefs.SetInt("Level4Unlocked", 1);
    }

    /// <summary>
    /// Runs when the scene unloads. A banner flag drops to 0 only if its level is unlocked, so the
    /// banner for a still-locked level keeps waiting.
    /// </summary>
    public virtual void OnDestroy() {
        if (PlayerPrefs.GetInt("displayLevel2UnlockedTag") == 1 && PlayerPrefs.GetInt("Level2Unlocked") == 1) PlayerPrefs.SetInt("displayLevel2UnlockedTag", 0);
        if (PlayerPrefs.GetInt("displayLevel3UnlockedTag") == 1 && PlayerPrefs.GetInt("Level3Unlocked") == 1) PlayerPrefs.SetInt("displayLevel3UnlockedTag", 0);
        if (PlayerPrefs.GetInt("displayLevel4UnlockedTag") == 1 && PlayerPrefs.GetInt("Level4Unlocked") == 1) PlayerPrefs.SetInt("displayLevel4UnlockedTag", 0);
    }

    public virtual void Main() {
    }
}
