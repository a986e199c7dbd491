/*
 * Draws a single Back button near the bottom-left of a 1024x768 layout scaled to the screen, which
 * returns to the main menu scene. Start and Update are empty.
 */
using UnityEngine;

public class MoreGamesController_Script : MonoBehaviour {
	
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	
	void Start (){
	}

	void Update (){
	}
	
	void OnGUI(){			
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		
		Matrix4x4 svMat = GUI.matrix;
		GUI.skin = skin;
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		
		if(GUI.Button(new Rect(100,originalHeight-120,100,100), "Back")) {
			Application.LoadLevel("mainMenuScene");
		}
		
		GUI.matrix = svMat;
	}
}
