using System;
using UnityEngine;

/// <summary>
/// Lap counts of the six cars, raised by FinishLineController_Script. They are static, so each race
/// scene sets them to 0 when it starts.
/// </summary>
[Serializable]
public class carsController_Script : MonoBehaviour {
    [NonSerialized]
    public static int player_lapCount;
    [NonSerialized]
    public static int enemy1_lapCount;
    [NonSerialized]
    public static int enemy2_lapCount;
    [NonSerialized]
    public static int enemy3_lapCount;
    [NonSerialized]
    public static int enemy4_lapCount;
    [NonSerialized]
    public static int enemy5_lapCount;
    public virtual void Start() {
        player_lapCount = 0;
        enemy1_lapCount = 0;
        enemy2_lapCount = 0;
        enemy3_lapCount = 0;
        enemy4_lapCount = 0;
        enemy5_lapCount = 0;
    }

    public virtual void Main() {
    }
}
