/*
 * Connects menu, gameplay, reward and share events to ads, sign-in, sharing and coin rewards; the
 * menu and in-game ad hooks act only on Android. Awake stores the instance in the static myScript,
 * so other code reaches whichever instance woke last. The menu hook runs the discount check and a
 * one-time sign-in keyed on a PlayerPrefs flag, while the in-game hook asks PluginManager for an
 * interstitial. Rewarded-video handlers add coins through Add_Coins, which raises the shared total
 * in StaticVariables before refreshing the coin text.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Application = UnityEngine.Application;

public enum ADTYPE
{
    BANNER,
    INTERSTITIAL
}

public enum ADS
{
    CALTAVO,
    UNITY,
    ADMOB,
    VUNGLE,
    IRONSOURCE
}

public class MyAdsManager : MonoBehaviour
{
    /// <summary>
    /// Overwritten by each Awake, so with several instances it points at the last one to wake;
    /// nothing in this class resets it when the object is destroyed.
    /// </summary>
    public static MyAdsManager myScript;

    public enum PopUpTypes
    {
        Native,
        Design
    }
    public PopUpTypes PopUpType;


    public enum AppsFlyerStates
    {
        None,
        InAppSucces,
        InAppFail,
        LC,
        LF,
        AchUnlocked
    }
    public AppsFlyerStates AppsFlyerState;



    public static bool _tempbool = false;


    void Awake()
    {
        myScript = this;
    }


    void Start()
    {
    }


    void Call_GPAuthenticate()
    {
    }

    public void Call_Authenticate()
    {
    }

    public void ShowGPlusBtn()
    {
    }


    public void HideGPlusBtn()
    {
    }





    public void Call_AchShow()
    {
    }



    public void Call_LbShow()
    {
    }


    public void AchievementSubmit(int id)
    {
    }




    public void Push_LB(int score)
    {
    }


    /// <summary>
    /// An int argument resolves to the Push_LB(int) overload above, so only scores typed as long
    /// reach this print.
    /// </summary>
    public void Push_LB(long score)
    {
        print("Score Push Here");

    }




    public void AuthenticationResponse(bool isLogIn)
    {
    }


    public void MenuAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Check_DiscountPopUp();

            // HasKey limits the sign-in to the first Android menu visit; once the flag is written,
            // later calls skip it until PlayerPrefs is cleared.
            if (!PlayerPrefs.HasKey("FirstTime"))
            {
                Call_GPAuthenticate();
                PlayerPrefs.SetString("FirstTime", "Done");
            }
        }
    }

    public void IngameAd(int CurrentLevel)
    {
        // The Instance test uses Unity's object truth check, which is false for a null or
        // destroyed PluginManager, so no request is made while the plugin is missing.
        if (Application.platform == RuntimePlatform.Android && PluginManager.Instance)
        {
            // Passes the plugin's own RequestInterstitialIndex back to it, so the plugin decides
            // which interstitial is requested.
            PluginManager.Instance.RequestInterstitial(PluginManager.Instance.RequestInterstitialIndex);
        }     
    }


    public void LevelCompAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("LevelCompAd");
     
        }


    }

    public void LevelFailAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("Levelfail");
        }

    }



    /// <summary>
    /// The toast repeats iCoin_Free's 500 as text, so change the two together.
    /// </summary>
    public void VideoSucces_WatchandEarn()
    {
        Add_Coins(StaticVariables.iCoin_Free);

        PluginManager.Instance.ShowToast("Congratulations you got 500 Coins..");
    }

    /// <summary>
    /// Same pairing as above: iCoin_ShopVideo's 1000 and the 1000 in the message.
    /// </summary>
    public void VideoSucces_WatchandEarn2()
    {
        Add_Coins(StaticVariables.iCoin_ShopVideo);

        PluginManager.Instance.ShowToast("Congratulations you got 1000 Coins..");
    }

    public void InAppPacks_Succes(int CoinsCount)
    {
    }


    public void UnlockAll_Levels()
    {


    }


    public void UnlockAll_Upgrades()
    {

    }




    public void UnlockAll_UpgradesnLevels()
    {
        UnlockAll_Upgrades();
        UnlockAll_Levels();
    }





    public void Call_FbShare()
    {
        PluginManager.Instance.NativeShare(NativeShare.FACEBOOK);


    }






    /// <summary>
    /// The amount is added as given, so a negative _coins lowers the total; the text refresh comes
    /// after so the display reflects the new total.
    /// </summary>
    public void Add_Coins(int _coins)
    {
        StaticVariables.iTotalCoins += _coins;
        UpdateInGameCoinText();
    }

    public void UpdateInGameCoinText()
    {
    }



    public static string _tempNeedAt = "0";

    public void CheckInAppBtns()
    {



    }


    public void AppsFlyerTrackEvent(AppsFlyerStates _state, string _eventString)
    {


    }










public void Check_DiscountPopUp()
    {





    }
}



/// <summary>
/// noSound is first, so a default value means no effect sound.
/// </summary>
public enum eEffectSoundSource
{
    noSound, Button, LevelFail, LevelComplete, Impact_Cover, Impact_Player, Impact_Enemy, Impact_Metal,
    TrainHorn, Running, ComputerHack, Drone, DroneBlast
}

public enum eADS_STATE
{
    None,
    Menu,
    GamePlay,
    LevelComplete,
    LevelFailed,
    StartAdLoading
}

/// <summary>
/// NOSound is last, so a default-initialized value selects Menu, not silence.
/// </summary>
public enum eBGSoundSource
{
    Menu, Selection, Theme1, Theme2, NOSound
}
/// <summary>
/// None comes first and is the default; CoinPack1 through CoinPack10 have consecutive values, so
/// CoinPack1 plus n minus one gives pack n.
/// </summary>
public enum eBUTTON_CALL_STATE
{
    None,
    ShowLeaderboard,
    ShowAchievement,
    SubmitScore,
    SubmitAchievement,
    PromoCode,
    ShowGPlus,
    HideGPlus,
    RewardVideoAds,
    CoinVideoAds,
    ResumeVideoAds,
    ShopWatchVideo,
    CharacterUnlockVideoAds,
    RemoveAds,
    UnlockAllLevels_Character,
    UnlockAllLevels,
    UnlockAllCharacter,
    ResumeInApp,
    Discount,
    CoinPack1,
    CoinPack2,
    CoinPack3,
    CoinPack4,
    CoinPack5,
    CoinPack6,
    CoinPack7,
    CoinPack8,
    CoinPack9,
    CoinPack10,
    DownloadGame_FreeCash,
    SignIn,
    MoreGames,
    FBShare,
    FBLike,
    UnlockAssaultUpgrades,
    UnlockSniperUpgrades,
    FreeCash_FB,
    FreeCash_twitter,
    FreeCash_Youtube,
    Rate,
    FreeCash_Insta
}
/// <summary>
/// None is first, so an unset game state reads as None rather than Menu.
/// </summary>
public enum eGAMESTATE
{
    None,
    Menu,           //Main Menu or First Page
    CarSelection,   //Car Selection Page
    Store,          //Store Page
    Shop,           //Shop Page
    LevelSelection,  //Level Selection Page
    Instruction,     // Game Instructions Page
    GamePlay,       //Gameplay Base
    Pause,          //Pause Panel
    LevelFail,      //Level Fail Panel
    LevelComplete,  //Level Complete Page Panel
    LCCamera,       //At the end of level complete Camera view
    Settings,       //Setting page
    Credits,        //Credits page
    FreeCash,       //FreeCoins Page
    RetriveLevel    //Retrive Level Page
}
