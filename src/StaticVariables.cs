/*
 * Holds game state shared across scenes. The scene name, game state, selected level and input
 * flags are plain statics that reset on every launch. Progress is kept in properties backed by
 * PlayerPrefs, which persist; each reads its key with a default when the key is missing and writes
 * on every set.
 */
using UnityEngine;

using System.Collections.Generic;

public static class StaticVariables
{
    public static string sSceneToBeLoaded = "ControlTest";
    public static eGAMESTATE mGameState = eGAMESTATE.GamePlay;

    /// <summary>
    /// The selected level is not saved and starts at 1 on every launch.
    /// </summary>
    public static int iSelectedLevel = 1;
    public static int iTotalLevels = 15;


    /// <summary>
    /// These are the PlayerPrefs key names; changing one makes saved values seem lost, because the
    /// defaults are returned instead.
    /// </summary>
    const string strCarsUnlocked = "CC_CarsUnlocked";

    const string str_SoundStatus = "CC_Sound";
    const string strUnlockedLevels = "CC_UnlockedLevels";
    const string strSelectedCar = "CC_SelectedCar";
    const string strCoinCount = "CC_CoinCount";

    public static int iUnlockedLevels
    {
        get
        {
            return PlayerPrefs.GetInt(strUnlockedLevels, 1);
        }
        set
        {
            PlayerPrefs.SetInt(strUnlockedLevels, value);
        }
    }

    public static int iSelectedCar
    {
        get
        {
            return PlayerPrefs.GetInt(strSelectedCar, 1);
        }
        set
        {
            PlayerPrefs.SetInt(strSelectedCar, value);
        }
    }
    public static int iTotalCoins
    {
        get
        {
            // A new player starts with 100 coins, one unlocked level and car 1 selected.
            return PlayerPrefs.GetInt(strCoinCount, 100);
        }
        set
        {
            PlayerPrefs.SetInt(strCoinCount, value);
        }
    }


    public static string strUnlockedCars
    {
        get
        {
            // Holds one character per car, where "1" means unlocked, and car N is at index N - 1;
            // the default string unlocks only the first of ten cars.
            return PlayerPrefs.GetString(strCarsUnlocked, "1000000000");
        }
        set
        {
            PlayerPrefs.SetString(strCarsUnlocked, value);
        }
    }

    public static int iSoundStatus
    {
        get
        {
            return PlayerPrefs.GetInt(str_SoundStatus, 1);
        }
        set
        {
            PlayerPrefs.SetInt(str_SoundStatus, value);
        }
    }



    public static bool b_isShowLevelSelection = false;
    public static bool b_isShowCharacterSelection = false;
    public static bool b_isShowTutorial = false;

    /// <summary>
    /// TO ADD COIN IN SHOP
    /// </summary>
    public static int iCoin_Free = 500;
    public static int iCoin_ShopVideo = 1000;
    public static int iCoin_Shop1 = 5000;
    public static int iCoin_Shop2 = 12500;
    public static int iCoin_Shop3 = 35000;
    public static int iCoin_Shop4 = 65000;
    public static int iCoin_Shop5 = 110500;


    /// <summary>
    /// CarController reads these on levels 1 and 2 to drive the AI car's top speed and its brake
    /// zone.
    /// </summary>
    public static bool b_IsMove = false;
    public static bool b_IsBreak = false;

    /// <summary>
    /// The two lists cover levels 1 to 15, each exactly once, and a level's position in its list
    /// picks its object in LevelManager._Levels.
    /// </summary>
    public static List<int> SnowLevelsArray = new List<int>() { 2, 3, 6, 8, 9, 12, 14 };
    public static List<int> DesertLevelsArray = new List<int>() { 1, 4, 5, 7, 10, 11, 13, 15 };

    public static bool _is3rdVehicleUnlocked = false;
}
