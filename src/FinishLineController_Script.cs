/*
 * Counts laps as cars pass through this trigger and records each car's finish time when it
 * completes its third lap. It ends the race once the player reaches three laps. Cars are told
 * apart by tag, and all counts and times sit in static fields on carsController_Script and
 * Timer_Script, so they keep their values until something else resets them.
 */
using System;
using UnityEngine;

[Serializable]
public class FinishLineController_Script : MonoBehaviour {
    public StartUpSoundController_Script startUpSoundController;
    public virtual void Start() {
        // gameOver sends a message through this reference, so a StartUpSoundController_Script must
        // exist when the scene starts; if none is found, the later SendMessage call throws.
        startUpSoundController = (StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
    }

    public virtual void OnTriggerEnter(Collider other) {
        if (other.CompareTag("playerCar")) {
            carsController_Script.player_lapCount++;
            // The == 3 test is true only on the crossing that takes the count from 2 to 3, so each
            // finish time is stored once.
            if (carsController_Script.player_lapCount == 3) Timer_Script.player_Timer = Timer_Script.timer;
        }

        if (other.CompareTag("enemyCar1")) {
            carsController_Script.enemy1_lapCount++;
            if (carsController_Script.enemy1_lapCount == 3) Timer_Script.enemy1_Timer = Timer_Script.timer;
        }

        if (other.CompareTag("enemyCar2")) {
            carsController_Script.enemy2_lapCount++;
            if (carsController_Script.enemy2_lapCount == 3) Timer_Script.enemy2_Timer = Timer_Script.timer;
        }

        if (other.CompareTag("enemyCar3")) {
            carsController_Script.enemy3_lapCount++;
            if (carsController_Script.enemy3_lapCount == 3) Timer_Script.enemy3_Timer = Timer_Script.timer;
        }

        if (other.CompareTag("enemyCar4")) {
            carsController_Script.enemy4_lapCount++;
            if (carsController_Script.enemy4_lapCount == 3) Timer_Script.enemy4_Timer = Timer_Script.timer;
        }

        if (other.CompareTag("enemyCar5")) {
            carsController_Script.enemy5_lapCount++;
            if (carsController_Script.enemy5_lapCount == 3) Timer_Script.enemy5_Timer = Timer_Script.timer;
        }

        if (carsController_Script.player_lapCount == 3) gameOver();
    }

    public virtual void gameOver() {
        Timer_Script.assignTimersToEachCar();
        Timer_Script.setPositionsAccordingToTime();
        startUpSoundController.SendMessage("setMenuBGMusic");
        Application.LoadLevel("gameOverScene");
    }

    public virtual void Main() {
    }
}
