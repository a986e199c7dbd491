/*
 * On any collision, freezes the garage car and lets the garage arrows respond again.
 */
using System;
using UnityEngine;

[Serializable]
public class GarageTarget1Controller_Script : MonoBehaviour {
    public GarageTarget1Controller_Script() {
    }

    public virtual void OnCollisionEnter(Collision other) {
        GarageCar_Script.freezeCar = true;
        GarageController_Script.isNotDisableFunction = true;
    }

    public virtual void Main() {
    }
}
