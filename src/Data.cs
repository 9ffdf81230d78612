/*
 * Keeps game values as statics and moves the settings, coins and record to and from PlayerPrefs.
 */
using UnityEngine;

public class Data : MonoBehaviour {

    public static int oldRecord;
    public static int coins;
    public static int lives = 3;
    public static int pods = 3;
    public static float packs = 0.25f;
    public static float work = 4.0f;
    public static float chute = 0.03f;
    public static float cool = 1.6f;
    public static float safe = 1.4f;

    public static void Save()
    {
        PlayerPrefs.SetInt("Sound", Options.sound);
        PlayerPrefs.SetInt("Music", Options.music);
        PlayerPrefs.SetInt("Coins", coins);
        PlayerPrefs.SetInt("Record", oldRecord);
    }

    public static void Load()
    {
        // The Sound key shows that a save already exists; without it, both options default to 1.
        if (!PlayerPrefs.HasKey("Sound"))
        {
            Options.sound = 1;
            Options.music = 1;
        }
        else
        {
            Options.sound = PlayerPrefs.GetInt("Sound");
            Options.music = PlayerPrefs.GetInt("Music");
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so a new player starts with 0 coins and
        // a record of 0.
        coins = PlayerPrefs.GetInt("Coins");
        oldRecord = PlayerPrefs.GetInt("Record");
    }
}
