using System;
using UnityEngine;

[Serializable]
public class SoundController_Script : MonoBehaviour {
    /// <summary>
    /// Race sound volumes, muted by the pause screen.
    /// </summary>
    [NonSerialized]
    public static float EVolume;
    [NonSerialized]
    public static float LVolume;
    public virtual void Main() {
    }
}
