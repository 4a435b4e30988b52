/*
 * Holds the Play Games sign-in flag, which PluginManager reads and writes. The first read of
 * Instance creates a GameObject kept across scene loads and adds the component; later reads return
 * that same component.
 */
using UnityEngine;

/// <summary>
/// Holds the Play Games sign-in state; PluginManager sets it.
/// </summary>
public class GooglePlayGamesHandler : MonoBehaviour
{
    public bool isSignIn = false;

    static GooglePlayGamesHandler mInstance = null;
    public static GooglePlayGamesHandler Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject();
                go.name = "GooglePlayGamesHandler";
                GameObject.DontDestroyOnLoad(go);
                mInstance = go.AddComponent<GooglePlayGamesHandler>();
            }

            return mInstance;
        }
    }
}
