/*
 * Runs the garage car picker. The selected car is a 1-based counter restored from PlayerPrefs; the
 * Next and Previous arrows activate the neighbouring car and unfreeze it. Update later hides the
 * car that was left, once GarageTarget2Controller_Script1 reports a collision. The arrows act only
 * after GarageTarget1Controller_Script has set isNotDisableFunction, and each accepted press
 * clears it, so one car movement must finish before the next can start. Race saves the choice and
 * loads levelScene; Back returns to the main menu.
 */
using System;
using UnityEngine;

[Serializable]
public class GarageController_Script : MonoBehaviour {
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    /// <summary>
    /// The 1-based number of the car on display; its slot in grageCarsArray is one lower.
    /// </summary>
    private int carsButtonCounter;
    public GameObject[] grageCarsArray;
    public GameObject[] targetArray;
    /// <summary>
    /// Records which arrow was pressed last, so Update knows on which side of the current index the
    /// car being retired sits.
    /// </summary>
    private bool isNext;
    [NonSerialized]
    public static bool isNotDisableFunction;
    public StartUpSoundController_Script startUpSoundController;
    public GUIStyle nextButtonStyle;
    public GUIStyle previousButtonStyle;
    public GUIStyle backButtonStyle;
    public GUIStyle raceButtonStyle;
    public GarageController_Script() {
        originalWidth = 1024f;
        originalHeight = 768f;
        carsButtonCounter = 1;
    }
    public virtual void Start() {
        if (PlayerPrefs.HasKey("SelectedPlayerCar")) {
            carsButtonCounter = PlayerPrefs.GetInt("SelectedPlayerCar");
            // Activates just the saved car; when the key is missing, it falls back to car 1 at
            // index 0.
            grageCarsArray[carsButtonCounter - 1].SetActive(true);
        } else {
            carsButtonCounter = 1;
            grageCarsArray[carsButtonCounter - 1].SetActive(true);
        }

        startUpSoundController = (StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
        isNotDisableFunction = false;
    }

    public virtual void Update() {
        // While the flag stays set, this block repeats every frame with the same writes. It makes
        // target 0 solid again, moves the car that was left to a fixed local position and hides
        // it, then stores the current counter as the selection.
        if (GarageTarget2Controller_Script1.setTriggerOFF) {
            targetArray[0].collider.isTrigger = false;
            if (isNext) {
                // After Next the counter has already gone up, so the old car is at counter-2:
                // moving from car 3 to car 4 hides index 2.
                grageCarsArray[carsButtonCounter - 2].transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
                grageCarsArray[carsButtonCounter - 2].SetActive(false);
                PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
            } else {
                // After Previous the counter has already gone down, so the old car is at index
                // counter: moving from car 3 to car 2 hides index 2.
                grageCarsArray[carsButtonCounter].transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
                grageCarsArray[carsButtonCounter].SetActive(false);
                PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
            }
        }
    }

    public virtual void OnGUI() {
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.skin = skin;
        GUI.skin.button.fontSize = 30;
        if (GUI.Button(new Rect(850, 660, 175, 80), string.Empty, raceButtonStyle)) {
            // Stores the counter directly, so the choice is saved even if Update has not yet
            // written it.
            PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
            // freezeCar is static and would otherwise carry its value into the next scene.
            GarageCar_Script.freezeCar = false;
            Application.LoadLevel("levelScene");
            startUpSoundController.SendMessage("playButtonSound");
        }

        if (GUI.Button(new Rect(0, 660, 175, 80), string.Empty, backButtonStyle)) {
            GarageCar_Script.freezeCar = false;
            Application.LoadLevel("mainMenuScene");
            startUpSoundController.SendMessage("playButtonSound");
        }

        // The arrow is drawn only while a higher car exists. A press is ignored unless
        // isNotDisableFunction is set, though the click sound plays either way.
        if (carsButtonCounter < 6 && GUI.Button(new Rect(920, 320, 65, 130), string.Empty, nextButtonStyle)) {
            if (carsButtonCounter < 6 && isNotDisableFunction) switch (carsButtonCounter) {
                    // Each case starts the slide: it unfreezes the car, clears the arrival flag,
                    // and makes target 0 a trigger so a car can pass it. It then activates the
                    // next car at index counter, blocks further presses, and advances the counter.
                    // Example: counter 2 activates index 2, which is car 3, and the counter
                    // becomes 3.
                    case 1:
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter].SetActive(true);
                        isNext = true;
                        isNotDisableFunction = false;
                        carsButtonCounter = (carsButtonCounter + 1);
                        break;
                    case 2:
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter].SetActive(true);
                        isNext = true;
                        isNotDisableFunction = false;
                        carsButtonCounter = (carsButtonCounter + 1);
                        break;
                    case 3:
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter].SetActive(true);
                        isNext = true;
                        isNotDisableFunction = false;
                        carsButtonCounter = (carsButtonCounter + 1);
                        break;
                    case 4:
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter].SetActive(true);
                        isNext = true;
                        isNotDisableFunction = false;
                        carsButtonCounter = (carsButtonCounter + 1);
                        break;
                    case 5:
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter].SetActive(true);
                        isNext = true;
                        isNotDisableFunction = false;
                        carsButtonCounter = (carsButtonCounter + 1);
                        break;
                    case 6:
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter].SetActive(true);
                        isNext = true;
                        isNotDisableFunction = false;
                        carsButtonCounter = (carsButtonCounter + 1);
                        break;
                }
            startUpSoundController.SendMessage("playButtonSound");
        }

        // Mirrors Next: the arrow is shown while a lower car exists, and a press acts only when
        // isNotDisableFunction is set.
        if (carsButtonCounter > 1 && GUI.Button(new Rect(30, 320, 65, 130), string.Empty, previousButtonStyle)) {
            if (carsButtonCounter > 1 && isNotDisableFunction) switch (carsButtonCounter) {
                    // counter-2 is the slot of the car one below: from car 4, index 2 (car 3) is
                    // activated and the counter becomes 3.
                    case 2:
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter - 2].SetActive(true);
                        isNext = false;
                        isNotDisableFunction = false;
                        carsButtonCounter = (carsButtonCounter - 1);
                        break;
                    case 3:
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter - 2].SetActive(true);
                        isNext = false;
                        isNotDisableFunction = false;
                        carsButtonCounter = (carsButtonCounter - 1);
                        break;
                    case 4:
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter - 2].SetActive(true);
                        isNext = false;
                        isNotDisableFunction = false;
                        carsButtonCounter = (carsButtonCounter - 1);
                        break;
                    case 5:
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter - 2].SetActive(true);
                        isNext = false;
                        isNotDisableFunction = false;
                        carsButtonCounter = (carsButtonCounter - 1);
                        break;
                    case 6:
                        GarageCar_Script.freezeCar = false;
                        GarageTarget2Controller_Script1.setTriggerOFF = false;
                        targetArray[0].collider.isTrigger = true;
                        grageCarsArray[carsButtonCounter - 2].SetActive(true);
                        isNext = false;
                        isNotDisableFunction = false;
                        carsButtonCounter = (carsButtonCounter - 1);
                        break;
                }
            startUpSoundController.SendMessage("playButtonSound");
        }

        // Restores the matrix saved above, so GUI drawn after this uses the original transform.
        GUI.matrix = svMat;
    }

    public virtual void Main() {
    }
}
