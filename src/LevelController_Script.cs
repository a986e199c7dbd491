/*
 * Runs the level select screen. Start gives each of the Level2..4Unlocked keys a default of 0 when
 * absent. OnGUI draws four level buttons: level 1 always starts, while levels 2 to 4 start only
 * when their key is 1 and otherwise open a popup stating the requirement. Choosing a level stores
 * its number as LevelNumer, which GameOverController_Script reads to decide unlocks, and then
 * loads loadingScene.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelController_Script : MonoBehaviour {
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    public Texture lockLevelTexture;
    public Texture popUpBGTexture;
    private int level1_Race;
    private int level2_Race;
    private int level3_Race;
    private int level4_Race;
    private bool displayPopUp1;
    private bool displayPopUp2;
    private bool displayPopUp3;
    public GUIStyle bgLayerStyle;
    public GUIStyle labelStyle;
    public GUIStyle levelButtonsStyle;
    public GUIStyle crossButtonStyle;
    public GUIStyle backButtonStyle;
    public LevelController_Script() {
        originalWidth = 1024f;
        originalHeight = 768f;
    }

    public virtual void Start() {
        if (PlayerPrefs.HasKey("Level2Unlocked")) print("hasKey"); else PlayerPrefs.SetInt("Level2Unlocked", 0);
        if (PlayerPrefs.HasKey("Level3Unlocked")) print("hasKey"); else PlayerPrefs.SetInt("Level3Unlocked", 0);
        if (PlayerPrefs.HasKey("Level4Unlocked")) print("hasKey"); else PlayerPrefs.SetInt("Level4Unlocked", 0);
        displayPopUp1 = false;
        displayPopUp2 = false;
        displayPopUp3 = false;
        print(PlayerPrefs.GetInt("Level2Unlocked"));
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
        // While any popup is open, the buttons are not drawn at all, so clicks under the popup do
        // nothing.
        if (displayPopUp1 == false && displayPopUp2 == false && displayPopUp3 == false) {
            if (GUI.Button(new Rect(180, 220, 320, 220), string.Empty, levelButtonsStyle)) {
                // Level 1 needs no unlock check.
                PlayerPrefs.SetInt("LevelNumer", 1);
                Application.LoadLevel("loadingScene");
            }

            // A locked level does not load; pressing it opens the matching popup instead.
            if (GUI.Button(new Rect(520, 220, 320, 220), string.Empty, levelButtonsStyle)) if (PlayerPrefs.GetInt("Level2Unlocked") == 1) {
                    PlayerPrefs.SetInt("LevelNumer", 2);
                    Application.LoadLevel("loadingScene");
                } else displayPopUp1 = true;
            if (GUI.Button(new Rect(180, 475, 320, 220), string.Empty, levelButtonsStyle)) if (PlayerPrefs.GetInt("Level3Unlocked") == 1) {
                    PlayerPrefs.SetInt("LevelNumer", 3);
                    Application.LoadLevel("loadingScene");
                } else displayPopUp2 = true;
            if (GUI.Button(new Rect(520, 475, 320, 220), string.Empty, levelButtonsStyle)) if (PlayerPrefs.GetInt("Level4Unlocked") == 1) {
                    PlayerPrefs.SetInt("LevelNumer", 4);
                    Application.LoadLevel("loadingScene");
                } else displayPopUp3 = true;
            // Back leads to the garage scene, not the main menu.
            if (GUI.Button(new Rect(0, 695, 140, 70), string.Empty, backButtonStyle)) Application.LoadLevel("carGarageScene");
        }

        // Lock textures are drawn after the buttons and in the same rectangles, so they cover a
        // button whenever its key reads 0.
        if (PlayerPrefs.GetInt("Level2Unlocked") == 0) GUI.DrawTexture(new Rect(520, 220, 320, 220), lockLevelTexture);
        if (PlayerPrefs.GetInt("Level3Unlocked") == 0) GUI.DrawTexture(new Rect(180, 475, 320, 220), lockLevelTexture);
        if (PlayerPrefs.GetInt("Level4Unlocked") == 0) GUI.DrawTexture(new Rect(520, 475, 320, 220), lockLevelTexture);
        // The popup texts match the rules in GameOverController_Script.levelUnlockingManagment:
        // 3rd or better in level 1, 2nd or better in level 2, and 1st in level 3. The cross button
        // clears only its own flag, which brings the level buttons back.
        if (displayPopUp1) {
            GUI.DrawTexture(new Rect(0, 180, originalWidth, 384), popUpBGTexture);
            GUI.Label(new Rect(350, 340, 300, 500), "To Unlock:\nCross Finish Line atleast 3rd in Level 1", labelStyle);
            if (GUI.Button(new Rect(795, 265, 68, 68), string.Empty, crossButtonStyle)) displayPopUp1 = false;
        }

        if (displayPopUp2) {
            GUI.DrawTexture(new Rect(0, 180, originalWidth, 384), popUpBGTexture);
            GUI.Label(new Rect(350, 340, 300, 500), "To Unlock:\nCross Finish Line atleast 2nd in Level 2", labelStyle);
            if (GUI.Button(new Rect(795, 265, 68, 68), string.Empty, crossButtonStyle)) displayPopUp2 = false;
        }

        if (displayPopUp3) {
            GUI.DrawTexture(new Rect(0, 180, originalWidth, 384), popUpBGTexture);
            GUI.Label(new Rect(350, 340, 300, 500), "To Unlock:\nCross Finish Line 1st in Level 3", labelStyle);
            if (GUI.Button(new Rect(795, 265, 68, 68), string.Empty, crossButtonStyle)) displayPopUp3 = false;
        }

        GUI.matrix = svMat;
    }

    public virtual void Main() {
    }
}
