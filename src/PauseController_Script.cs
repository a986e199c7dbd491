/*
 * Shows a pause button during play and, once paused, a full-screen panel with resume, replay and
 * main-menu buttons in a scaled 1024x768 layout. Pausing zeroes both sound volumes, disables car
 * controls and freezes time. Each way out sets timeScale back to 1 and re-enables the controls.
 * Buttons and Escape only set flags, which are handled further down in OnGUI.
 */
using UnityEngine;

public class PauseController_Script : MonoBehaviour {

	private float originalWidth = 1024f;
	private float originalHeight = 768f;	
	private Vector3 scale;
	public GUISkin skin;
	
	/// <summary>
	/// Static so other scripts can read it. Start clears it because a static keeps its value across
	/// scene loads.
	/// </summary>
	public static bool paused;
	public bool resumed;
	public bool restarted;	
	public bool called_mainMenu;
	public StartUpSoundController_Script startUpSoundController;
	
	public GUIStyle pauseButtonStyle;
	public GUIStyle bgLayerStyle;

	public GUIStyle resumeButtonSyle;	
	public GUIStyle replayGamesButtonSyle;	
	public GUIStyle mainMenuButtonSyle;
	
	private bool showLeadBolt;
	public GameObject adsObj;	

	void Start (){
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		paused = false;
		showLeadBolt = false;
	}

	void Update(){ 
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(paused)
				resumed = true;			 
			else {
				paused = true;
				PlayerPrefs.SetInt("Paisay",1);	
			}
		}		
	}
	
	void OnGUI(){			
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		
		Matrix4x4 svMat = GUI.matrix;
		GUI.skin = skin;
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.button.fontSize = 20;
		
		if(paused) {
			// Set again on every GUI pass while paused, so time stays frozen until resume, replay
			// or main menu restores 1.
			Time.timeScale = 0;
			GUI.Box(new Rect(0,0,originalWidth,originalHeight), "", bgLayerStyle);
			if(GUI.Button(new Rect(663 , 384 ,190 ,70),"",resumeButtonSyle)) 
				resumed = true;
			
			if(GUI.Button(new Rect(418 , 384 ,190 ,70),"",replayGamesButtonSyle))
				restarted = true;			
			
			if(GUI.Button(new Rect(173 , 384 ,190 ,70),"",mainMenuButtonSyle)) {
				called_mainMenu = true;
				PlayerPrefs.SetInt("Paisay",1);	
			}
			
			if(resumed) {
				Time.timeScale = 1;					
				PlayerCar_Script.disableControls = false;
				resumed = false;
				paused = false;
				// Engine volume comes back at the button-sound volume while the other volume stays
				// 0. Replay and main menu do the same.
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;					
			}
			
			if(restarted) {
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				// Replay goes through the loading scene, which chooses the gameplay scene from the
				// saved level number.
				Application.LoadLevel("loadingScene");
				restarted = false;											
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;	
			}
			
			if(called_mainMenu) {
				MainMenuController_Script.isFromGamePlay = true;
				Time.timeScale = 1;					
				PlayerCar_Script.disableControls = false;
				Application.LoadLevel("mainMenuScene");
				called_mainMenu = false;
				paused = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;	
			}	
		}
		else if(!PlayerCar_Script.disableControls) {
			// The pause button is drawn only while car controls are enabled.
			if(GUI.Button(new Rect(920 ,195 ,90 ,80), "", pauseButtonStyle)) {
				SoundController_Script.EVolume = 0;
				SoundController_Script.LVolume = 0;					
				paused = true;
				PlayerCar_Script.disableControls = true;
				showLeadBolt = true;
				PlayerPrefs.SetInt("Paisay",1);	
			}
		}	
		
		GUI.matrix = svMat;
	}
}
