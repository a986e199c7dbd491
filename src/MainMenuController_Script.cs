/*
 * Draws the main menu with immediate-mode GUI scaled from a 1024x768 layout, and uses the quit
 * flag to switch between the normal buttons and a quit-confirmation panel. Escape toggles that
 * flag and the No button clears it. Every button asks the shared start-up sound object to play a
 * click. When the pause screen set isFromGamePlay before coming back here, Start switches to menu
 * music once and then clears the flag.
 */
using UnityEngine;

public class MainMenuController_Script : MonoBehaviour {
	
	private float originalWidth = 1024f;
	private float originalHeight = 768f;	
	private Vector3 scale;
	public GUISkin skin;
	public StartUpSoundController_Script startUpSoundController;	
	/// <summary>
	/// Static so the value survives the scene change. It is set by the pause screen's main-menu
	/// button and consumed in Start.
	/// </summary>
	public static bool isFromGamePlay;
	
	public GUIStyle bgLayerStyle;	
	public GUIStyle titleLayerStyle;
	
	public GUIStyle playButtonSyle;		
	public GUIStyle moreGamesButtonSyle;
	public GUIStyle settingsButtonSyle;	
	public GUIStyle shareButtonSyle;	
	public GUIStyle quitLayerStyle;
	public GUIStyle likeButtonSyle;	
	public GUIStyle yesButtonSyle;	
	public GUIStyle noButtonSyle;
	
	public bool quit;


	void Start (){
		quit = false;		
		// Found at runtime rather than assigned. Every button handler sends messages to it, so
		// such an object must exist when the menu runs.
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		if(isFromGamePlay) {
			startUpSoundController.SendMessage("setMenuBGMusic");
			isFromGamePlay = false;
		}		
	}

	void Update(){ 
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(quit)
				quit = false;			 
			else {
				quit = true;
				// Writes 1 under the key Paisay each time the quit panel opens, the same key the
				// pause screen writes.
				PlayerPrefs.SetInt("Paisay",1);	
			}
		}		
	}
	
	void OnGUI(){			
		// Maps design units to real pixels. For example, a 2048x1536 screen gives a scale of 2 on
		// both axes, so all the Rects below stay in 1024x768 coordinates.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		
		Matrix4x4 svMat = GUI.matrix;
		GUI.skin = skin;
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;		
		GUI.Box(new Rect(0,0,originalWidth,originalHeight), "", bgLayerStyle);
		
		// Exactly one of the two button sets is drawn per pass. Both sets reuse the same
		// left-column Rects.
		if(!quit) {	
			GUI.Box(new Rect(400,200,450,200), "", titleLayerStyle);
			
			if(GUI.Button(new Rect(64,245,270,100), "", playButtonSyle)) {
				Application.LoadLevel("carGarageScene");
				startUpSoundController.SendMessage("playButtonSound");
			}
			
			if(GUI.Button(new Rect(64,378,270,100), "", moreGamesButtonSyle)) {	
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				startUpSoundController.SendMessage("playButtonSound");
			}
			
			if(GUI.Button(new Rect(64,511,270,100), "", settingsButtonSyle)) {
				Application.LoadLevel("settingsSoundMenu");
				startUpSoundController.SendMessage("playButtonSound");
				PlayerPrefs.SetInt("Paisay",1);					
			}	
			
			if(GUI.Button(new Rect(64,644,270,100), "", shareButtonSyle)) {
				SocialNetworks.ShareURL("Lets Drive Formula Car", "https://play.google.com/store/apps/details?id=com.example.speedgame");
				startUpSoundController.SendMessage("playButtonSound");
			}				
		}
		
		if(quit) {	
			GUI.Box(new Rect(400,200,450,200), "", quitLayerStyle);
			
			if(GUI.Button(new Rect(64,245,270,100), "", likeButtonSyle)) {
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.speedgame");
				startUpSoundController.SendMessage("playButtonSound");
			}	
						
			if(GUI.Button(new Rect(64,378,270,100), "", yesButtonSyle)) {
				Application.Quit();
				startUpSoundController.SendMessage("playButtonSound");				
			}
			
			if(GUI.Button(new Rect(64,511,270,100), "", noButtonSyle)) {
				quit = false;
				startUpSoundController.SendMessage("playButtonSound");	
			}
		}
			
		// Restores the saved matrix so GUI code that runs later is not drawn with this scale.
		GUI.matrix = svMat;
	}
}
