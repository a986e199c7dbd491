using System;
using UnityEngine;

[Serializable]
public class PlayerCar_Script : MonoBehaviour {
    /// <summary>
    /// Raised while the pause screen is open.
    /// </summary>
    [NonSerialized]
    public static bool disableControls;
    public virtual void Main() {
    }
}
