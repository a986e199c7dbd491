/*
 * Drives the showroom car in the garage. Each frame it picks a gear from the front wheels' speed,
 * applies torque to both front wheels, and freezes or releases the body according to the static
 * freezeCar flag.
 */
using System;
using UnityEngine;

[Serializable]
public class GarageCar_Script : MonoBehaviour {
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public float[] GearRatio;
    public int CurrentGear;
    public float EngineTorque;
    public float MaxEngineRPM;
    public float MinEngineRPM;
    [NonSerialized]
    public static float speedFactor;
    private float EngineRPM;
    private float originalWidth;
    private float originalHeight;
    private Vector3 scale;
    public GUISkin skin;
    [NonSerialized]
    public static bool freezeCar;
    public GarageCar_Script() {
        EngineTorque = 600f;
        MaxEngineRPM = 3000f;
        MinEngineRPM = 1000f;
        originalWidth = 1024f;
        originalHeight = 768f;
    }
    public virtual void Start() {
        this.rigidbody.centerOfMass = new Vector3(-0.013f, 0, 0);
    }

    public virtual void Update() {
        // Drag grows with speed; for example, 50 units/s gives a drag of 0.2.
        this.rigidbody.drag = (this.rigidbody.velocity.magnitude / 250);
        EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear];
        ShiftGears();
        // speedFactor still holds the value set by the previous frame's freezeCar check, so a
        // change to freezeCar reaches the torque one frame later. With the defaults and a ratio of
        // 4, torque is 600 / 4 * 2.5 = 375.
        FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * speedFactor;
        FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * speedFactor;
        if (freezeCar) {
            speedFactor = 0;
            this.rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
        } else {
            speedFactor = 2.5f;
            this.rigidbody.constraints = RigidbodyConstraints.None;
        }
    }

    /// <summary>
    /// Acts only outside the MinEngineRPM..MaxEngineRPM band, scanning with the left wheel's rpm;
    /// if no gear fits, the current gear stays. Example: with left rpm 500, ratios {4,3,2} and a
    /// minimum of 1000, the downward scan rejects gear 2 (1000 is not &gt; 1000) and picks gear 1
    /// (1500).
    /// </summary>
    public virtual void ShiftGears() {
        int AppropriateGear;
        if (EngineRPM >= MaxEngineRPM) {
            AppropriateGear = CurrentGear;
            for (int i = 0; i < GearRatio.Length; i++) {
                if ((FrontLeftWheel.rpm * GearRatio[i]) < MaxEngineRPM) {
                    AppropriateGear = i;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }

        if (EngineRPM <= MinEngineRPM) {
            AppropriateGear = CurrentGear;
            for (int j = GearRatio.Length - 1; j >= 0; j--) {
                if ((FrontLeftWheel.rpm * GearRatio[j]) > MinEngineRPM) {
                    AppropriateGear = j;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
    }

    public virtual void Main() {
    }
}
