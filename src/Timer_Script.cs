using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The race clock and the finish times. Everything is static, so the results screen reads what the
/// race scene left, and each race scene zeroes it on start.
/// </summary>
[Serializable]
public class Timer_Script : MonoBehaviour {
    [NonSerialized]
    public static float timer;
    [NonSerialized]
    public static float player_Timer;
    [NonSerialized]
    public static float enemy1_Timer;
    [NonSerialized]
    public static float enemy2_Timer;
    [NonSerialized]
    public static float enemy3_Timer;
    [NonSerialized]
    public static float enemy4_Timer;
    [NonSerialized]
    public static float enemy5_Timer;
    [NonSerialized]
    public static Hashtable tempHash;
    [NonSerialized]
    public static object[] timePositionArray;
    public virtual void Start() {
        timer = 0;
        player_Timer = 0;
        enemy1_Timer = 0;
        enemy2_Timer = 0;
        enemy3_Timer = 0;
        enemy4_Timer = 0;
        enemy5_Timer = 0;
    }

    public virtual void Update() {
        // deltaTime is scaled, so the clock stands still while the game is paused.
        timer = timer + Time.deltaTime;
    }

    /// <summary>
    /// The player's time was captured at the finish line. An enemy that has not finished gets 10
    /// seconds for each crossing it still lacks, plus its number, so it ranks behind the player,
    /// fewer crossings last, and no two times are equal.
    /// </summary>
    public static void assignTimersToEachCar() {
        if (enemy1_Timer == 0) enemy1_Timer = timer + 10 * (3 - carsController_Script.enemy1_lapCount) + 1;
        if (enemy2_Timer == 0) enemy2_Timer = timer + 10 * (3 - carsController_Script.enemy2_lapCount) + 2;
        if (enemy3_Timer == 0) enemy3_Timer = timer + 10 * (3 - carsController_Script.enemy3_lapCount) + 3;
        if (enemy4_Timer == 0) enemy4_Timer = timer + 10 * (3 - carsController_Script.enemy4_lapCount) + 4;
        if (enemy5_Timer == 0) enemy5_Timer = timer + 10 * (3 - carsController_Script.enemy5_lapCount) + 5;
    }

    /// <summary>
    /// tempHash maps each boxed time to its row name, timePositionArray holds the times fastest
    /// first, and PlayerPosition is the player's place, 1 for the fastest.
    /// </summary>
    public static void setPositionsAccordingToTime() {
        float[] times = new float[] { player_Timer, enemy1_Timer, enemy2_Timer, enemy3_Timer, enemy4_Timer, enemy5_Timer };
        string[] names = new string[] { "Player", "Enemy 1", "Enemy 2", "Enemy 3", "Enemy 4", "Enemy 5" };
        tempHash = new Hashtable();
        for (int i = 0; i < times.Length; i++) tempHash[times[i]] = names[i];
        Array.Sort(times);
        timePositionArray = new object[times.Length];
        for (int j = 0; j < times.Length; j++) timePositionArray[j] = times[j];
        PlayerPrefs.SetInt("PlayerPosition", Array.IndexOf(times, player_Timer) + 1);
    }

    /// <summary>
    /// "mm:ss:ff": minutes, seconds and hundredths, two digits each. 95.27 gives "01:35:27".
    /// </summary>
    public static string setTimeFormatforDisplay(float seconds) {
        int hundredths = (int)Math.Round(seconds * 100);
        return string.Format("{0:00}:{1:00}:{2:00}", hundredths / 6000, (hundredths / 100) % 60, hundredths % 100);
    }

    public virtual void Main() {
    }
}
