/*
 * Reads the saved level number, picks the matching gameplay scene for values 1 to 4, and loads it
 * asynchronously inside the Start coroutine.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {
	private string loadLevel;
	
	IEnumerator Start (){
		int levelNumber = PlayerPrefs.GetInt("LevelNumer");
		
		if(levelNumber == 1)
			loadLevel = "gamePlayScene 1";
		else if(levelNumber == 2)
			loadLevel = "gamePlayScene 2";
		else if(levelNumber == 3) 
			loadLevel = "gamePlayScene 3";		
		else if(levelNumber == 4) 
			loadLevel = "gamePlayScene 4";	
		print(loadLevel);	
		AsyncOperation async = Application.LoadLevelAsync(loadLevel);		
		// Yielding the operation suspends Start until the scene has finished loading.
		yield return async;		
	}
}
