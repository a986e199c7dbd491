/*
 * Draws a credits screen with a single Back button that returns to mainMenuScene, laid out on a
 * 1024x768 reference grid that OnGUI scales to the real screen.
 */
using System;
using UnityEngine;

[Serializable]
public class CreditsController_Script1 : MonoBehaviour {
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    public CreditsController_Script1() {
        originalWidth = 1024f;
        originalHeight = 768f;
    }

    public virtual void Start() {
    }

    public virtual void Update() {
    }

    public virtual void OnGUI() {
        // Screen.width is an int divided by a float, so the ratio keeps its fraction: a
        // 1920-pixel-wide screen gives 1.875.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix;
        GUI.skin = skin;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.skin.label.fontSize = 30;
        if (GUI.Button(new Rect(100, originalHeight - 120, 100, 100), "Back")) Application.LoadLevel("mainMenuScene");
        GUI.matrix = svMat;
    }

    public virtual void Main() {
    }
}
