/*
 * Stores the bought no-ads flag in PlayerPrefs as 1 or 0; any other stored value reads as false.
 * GameDataHandler is made on the first read of Instance on an object kept across scenes, and it
 * holds one GameData.
 */
using UnityEngine;

/// <summary>
/// Saved game data, PlayerPrefs-backed like StaticVariables.
/// </summary>
public class GameData
{
    const string strNoAds = "CC_NoAds";

    public bool NoadsPurchased
    {
        get
        {
            return PlayerPrefs.GetInt(strNoAds, 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt(strNoAds, value ? 1 : 0);
        }
    }
}

public class GameDataHandler : MonoBehaviour
{
    public GameData GameData = new GameData();

    static GameDataHandler mInstance = null;
    public static GameDataHandler Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject();
                go.name = "GameDataHandler";
                GameObject.DontDestroyOnLoad(go);
                mInstance = go.AddComponent<GameDataHandler>();
            }

            return mInstance;
        }
    }
}
