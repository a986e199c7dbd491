/*
 * Sets a static flag on any collision; GarageController_Script then hides the car that was left
 * behind.
 */
using System;
using UnityEngine;

[Serializable]
public class GarageTarget2Controller_Script1 : MonoBehaviour {
    [NonSerialized]
    public static bool setTriggerOFF;
    public GarageTarget2Controller_Script1() {
    }

    public virtual void OnCollisionEnter(Collision other) => setTriggerOFF = true;

    public virtual void Main() {
    }
}
