/*
 * Routes game requests to PluginManager. Ad moments map to interstitials; button states map to
 * rewarded videos, purchases, more games, share and rate; and PGS states map to sign-in,
 * achievements and leaderboards. OnExternalCallFromGame stores the button state and an optional
 * callback. OnReturn, when called, invokes that callback once with the stored state and then
 * clears it. Instance creates itself on first access. Most branches check PluginManager.Instance
 * first, so without a PluginManager they do nothing.
 */
using UnityEngine;


public class ExternalInterfaceHandler : MonoBehaviour
{
    string _status = string.Empty;

    public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE _btnState);
    public ExternalInterfaceCallBack OnInterfaceCallback;
    /// <summary>
    /// Holds the last requested button state, so OnReturn can report it when it is called with
    /// None.
    /// </summary>
    eBUTTON_CALL_STATE mButtonState = eBUTTON_CALL_STATE.None;

    static ExternalInterfaceHandler mInstance = null;
    public static ExternalInterfaceHandler Instance
    {
        get
        {
            // On first access a new GameObject is created, kept across scene loads, and given this
            // component. mInstance is set only here, so a copy placed in a scene by hand is not
            // returned by Instance.
            if (mInstance == null)
            {
                GameObject go = new GameObject();
                go.name = "ExternalInterfaceHandler";
                GameObject.DontDestroyOnLoad(go);
                go.AddComponent<ExternalInterfaceHandler>();
                mInstance = go.GetComponent<ExternalInterfaceHandler>();
            }

            return mInstance;
        }
    }

    bool isTesting =false;
    int AdLevelNo = 0;

    /// <summary>
    /// AllAdsStateProvider
    /// </summary>
    /// <param name="mAdsState"></param>
    public void OnAdsRelatedCalls(eADS_STATE mAdsState)
    {
        Debug.Log("::" + mAdsState);
        AdLevelNo = StaticVariables.iSelectedLevel;

        #region AdsCoding
        // Any state not listed here gets no ad. Menu goes to Menu_Ad_INT, whose body is empty.
        switch (mAdsState)
        {
            case eADS_STATE.GamePlay:
                InGame_Ad_INT();
            break;
            case eADS_STATE.LevelComplete:
            LC_AD();
            break;
            case eADS_STATE.LevelFailed:
                LF_AD();
            break;
            case eADS_STATE.Menu:
                Menu_Ad_INT();
            break;
        }
        #endregion
    }

    #region OnbuttonCalls

    /// <summary>
    /// BUTTON EVENTS CALLSOURCE
    /// </summary>
    /// <param name="_touchState"></param>
    /// <param name="onCallBack"></param>
    public void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState, ExternalInterfaceCallBack onCallBack = null)
    {
        Debug.Log("::" + _touchState);
        mButtonState = _touchState;
        // A null callback leaves the earlier stored callback in place, so the next OnReturn can
        // fire a listener from a previous request.
        if (onCallBack != null)
        {
            OnInterfaceCallback = onCallBack;

        }
        #region ButtonCalls
        switch (_touchState)
        {
            case eBUTTON_CALL_STATE.PromoCode:
            break;

            case eBUTTON_CALL_STATE.ResumeVideoAds:
            if (PluginManager.Instance)
            {
                // Each rewarded video is requested with 0 and a reward type; what is granted after
                // the video is decided inside PluginManager and by the stored callback.
                PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.Revive);
            }
            break;
            case eBUTTON_CALL_STATE.RewardVideoAds:
            if (PluginManager.Instance)
            {
                PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.DoubleReward);


            }
            break; 

            case eBUTTON_CALL_STATE.CoinVideoAds:
            if (PluginManager.Instance)
            {
                PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.FreeCoins);

            }
            break;
            case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
            if (PluginManager.Instance)
            {
                // No reward of its own: the car unlock comes through the callback alone.
                PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.CharacterUnlock);
            }
            break;
            case eBUTTON_CALL_STATE.ShopWatchVideo:
            if (PluginManager.Instance)
            {
                PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.shopWatchVideo);

            }
            break;
            case eBUTTON_CALL_STATE.CoinPack1:
            if (PluginManager.Instance)
            {
                // The purchase is chosen by the number passed to PurchaseProduct, with normal
                // pricing; UnlockAllLevels_Character below uses 2 in the same way.
                PluginManager.Instance.PurchaseProduct(3, PluginManager.InAppPriceType.Normal);

            }
            Debug.Log("coinpack1");
            break;
            // States that only break are still stored in mButtonState, but they start no external
            // action.
            case eBUTTON_CALL_STATE.CoinPack6:
            break;
            case eBUTTON_CALL_STATE.CoinPack7:
            break;
            case eBUTTON_CALL_STATE.CoinPack8:
            break;
            case eBUTTON_CALL_STATE.CoinPack9:
            break;
            case eBUTTON_CALL_STATE.CoinPack10:
            break;

            case eBUTTON_CALL_STATE.UnlockAllLevels_Character:
            if (PluginManager.Instance)
            {
                PluginManager.Instance.PurchaseProduct(2, PluginManager.InAppPriceType.Normal);
            }
            break;
            case eBUTTON_CALL_STATE.UnlockAssaultUpgrades:
            break;
            case eBUTTON_CALL_STATE.UnlockSniperUpgrades:
            break;

            case eBUTTON_CALL_STATE.ResumeInApp:
            break;

            case eBUTTON_CALL_STATE.DownloadGame_FreeCash:
            break;

            case eBUTTON_CALL_STATE.MoreGames:
            if (PluginManager.Instance)
            {
                PluginManager.Instance.MoreGames();
            }
            break;
            case eBUTTON_CALL_STATE.FBShare:
            // Sharing goes through MyAdsManager.myScript instead of PluginManager, with the same
            // presence check.
            if (MyAdsManager.myScript)
                MyAdsManager.myScript.Call_FbShare();
            break;
            case eBUTTON_CALL_STATE.FBLike:

            break;


            case eBUTTON_CALL_STATE.Rate:
            if (PluginManager.Instance)
            {
                PluginManager.Instance.RateUS();
            }
            break;

        }
        #endregion


    }
    #endregion

    #region Toast Handling
    /// <summary>
    /// TOAST MESSAGES
    /// </summary>
    /// <param name="description"></param>
    public void ShowToastMsg(string description)
    {
        if (PluginManager.Instance)
            PluginManager.Instance.ShowToast(description);
    }
    #endregion

    #region Achievements Handling

    /// <summary>
    /// LEADER BOARD/ ACHIEVEMENTS TAKEN FROM PLUGIN MANAGER
    /// </summary>
    public void OnPGSRelatedCalls(eBUTTON_CALL_STATE _touchState, int ScoreVal = 0)
    {
        // Unlike button calls, these PGS calls store neither a state nor a callback, so OnReturn
        // is not tied to them.
        switch (_touchState)
        {
            case eBUTTON_CALL_STATE.SignIn:
            if (PluginManager.Instance)
            {
                 PluginManager.Instance.GoogleSignIn();
            }
               
            break;

            case eBUTTON_CALL_STATE.ShowAchievement:
            if (PluginManager.Instance)
            {
                PluginManager.Instance.ShowAcheivments();
            }
            break;

            case eBUTTON_CALL_STATE.ShowLeaderboard:
            if (PluginManager.Instance)
            {
                PluginManager.Instance.ShowLeaderboard();
            }
            break;

            case eBUTTON_CALL_STATE.SubmitScore:
            if (PluginManager.Instance)
            {
                // ScoreVal defaults to 0, so a SubmitScore call without a value pushes 0.
                PluginManager.Instance.PushScoreToLeaderboard("YOUR_LEADERBOARD_ID", ScoreVal);
            }


            break;
            case eBUTTON_CALL_STATE.SubmitAchievement:
            break;



        }
    }
    #endregion








    /// <summary>
    /// A None state resolves to the last stored button state; for example, after
    /// OnExternalCallFromGame(CoinVideoAds, cb), calling OnReturn() runs cb(CoinVideoAds). The
    /// callback is cleared afterwards, so a second OnReturn does nothing until a new callback is
    /// registered. The _status parameter is not read.
    /// </summary>
    public void OnReturn(eBUTTON_CALL_STATE mState = eBUTTON_CALL_STATE.None, string _status = "")
    {
        /** CALLBACK ALL TO THIS SECTION ONLY**/
        if (mState == eBUTTON_CALL_STATE.None)
        {
            mState = mButtonState;
        }

        if (OnInterfaceCallback != null)
        {
            OnInterfaceCallback(mState);
        }
        OnInterfaceCallback = null;
    }

    #region OnRelatedCalls
    /// <summary>
    /// Sign-in and sign-out responses reach the menu only when a MenuHandler exists in the current
    /// scene.
    /// </summary>
    public void OnSignedInResponse()
    {
        
        if (MenuHandler.Instance)
        {
            MenuHandler.Instance.SignInResponse();
        }
    }
    public void OnSignedOutResponse()
    {
       
        if (MenuHandler.Instance)
        {
            MenuHandler.Instance.SignOutCall();
        }
    }
    #endregion


    #region Ingame  - MINTEGRAL Ads

    /// <summary>
    /// Requests interstitial 0 through PluginManager when the GamePlay ad state is raised.
    /// </summary>
    public void InGame_Ad_INT()
    {
        if (PluginManager.Instance)
        {
            PluginManager.Instance.RequestInterstitial(0);
        }
    }

    public void Menu_Ad_INT()
    {}
    

    /// <summary>
    /// LC || LF REQUIRED MINTEGRAL SETUP
    /// </summary>
    void LC_AD()
    {
        if (PluginManager.Instance == null)
            return;//This will be used inside Unity Editor

            PluginManager.Instance.ShowLevelCompletedInterstitialAd();
    }

    void LF_AD()
    {
        if(PluginManager.Instance)
            PluginManager.Instance.ShowLevelFailedInterstitialAd();
    }
    #endregion
}
