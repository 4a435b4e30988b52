using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Bridge to the services: billing, ads, Play Games and the device. Kept across scenes. Product
/// indices are those ExternalInterfaceHandler names: 0 all levels, 1 all cars, 2 levels and cars,
/// 3-7 coin packs 1-5, 8 remove ads, 9 the third car.
/// </summary>
public class PluginManager : MonoBehaviour
{
    public static PluginManager Instance;

    public enum InAppPriceType
    {
        Normal
    }

    public int RequestInterstitialIndex = 0;
    public string[] productIds, productPrices;
    public RatePopUp ratePopUp;
    public string storePage, moreGamesPage;

    /// <summary>
    /// What each product index grants through InAppPurchaseCallback; index 9 goes to OnBuySuccess.
    /// </summary>
    static readonly eBUTTON_CALL_STATE[] productStates =
    {
        eBUTTON_CALL_STATE.UnlockAllLevels, eBUTTON_CALL_STATE.UnlockAllCharacter, eBUTTON_CALL_STATE.UnlockAllLevels_Character,
        eBUTTON_CALL_STATE.CoinPack1, eBUTTON_CALL_STATE.CoinPack2, eBUTTON_CALL_STATE.CoinPack3, eBUTTON_CALL_STATE.CoinPack4,
        eBUTTON_CALL_STATE.CoinPack5, eBUTTON_CALL_STATE.RemoveAds
    };

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    #region InApp
    public void SetProductText(int index, Text label, InAppPriceType priceType)
    {
        label.text = productPrices[index];
    }

    public void PurchaseProduct(int index, InAppPriceType priceType)
    {
        if (!Billing.Purchase(productIds[index]))
        {
            ShowToast("Purchase failed!");
            return;
        }
        if (index == 9)
        {
            CarSelectionHandler.instance.OnBuySuccess();
        }
        else if (MenuHandler.Instance)
        {
            MenuHandler.Instance.InAppPurchaseCallback(productStates[index]);
        }
        else if (UIHandler.Instance)
        {
            UIHandler.Instance.InAppPurchaseCallback(productStates[index]);
        }
    }
    #endregion

    #region Ads
    /// <summary>
    /// Grants the reward once the video is watched, then answers through OnReturn so a waiting
    /// callback runs.
    /// </summary>
    public void ShowRewardedVideoAd(int index, RewardType_CaltaVo rewardType)
    {
        if (!AdNetwork.ShowRewardedVideo(rewardType.ToString()))
        {
            return;
        }
        switch (rewardType)
        {
            case RewardType_CaltaVo.Revive:
                UIHandler.Instance.OnRetriveVideoSuccess();
                break;
            case RewardType_CaltaVo.DoubleReward:
                UIHandler.Instance.OnVideoSuccess(eBUTTON_CALL_STATE.RewardVideoAds);
                break;
            case RewardType_CaltaVo.FreeCoins:
                MyAdsManager.myScript.VideoSucces_WatchandEarn();
                break;
            case RewardType_CaltaVo.shopWatchVideo:
                MyAdsManager.myScript.VideoSucces_WatchandEarn2();
                break;
        }
        ExternalInterfaceHandler.Instance.OnReturn();
    }

    public void RequestInterstitial(int index)
    {
        AdNetwork.LoadInterstitial(index);
    }

    public void ShowLevelCompletedInterstitialAd()
    {
        ShowInterstitial("LevelCompleted");
    }

    public void ShowLevelFailedInterstitialAd()
    {
        ShowInterstitial("LevelFailed");
    }

    public void ShowPauseToHomeInterstitalAd()
    {
        ShowInterstitial("PauseToHome");
    }

    /// <summary>
    /// Nothing shows once no-ads was bought; after a show the next interstitial is loaded.
    /// </summary>
    void ShowInterstitial(string placement)
    {
        if (GameDataHandler.Instance.GameData.NoadsPurchased)
        {
            return;
        }
        if (AdNetwork.ShowInterstitial(placement))
        {
            RequestInterstitial(RequestInterstitialIndex);
        }
    }
    #endregion

    #region Device
    public void ShowToast(string message)
    {
        Device.ShowToast(message);
    }

    /// <summary>
    /// Answers as FBShare through OnReturn, so car selection's share callback refreshes the panel.
    /// </summary>
    public void NativeShare(NativeShare shareTo)
    {
        Device.Share(shareTo.ToString(), storePage);
        ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.FBShare);
    }

    public void MoreGames()
    {
        Application.OpenURL(moreGamesPage);
    }

    public void RateUS()
    {
        Application.OpenURL(storePage);
    }

    public void ShowRatePopUp(int levelNo)
    {
        if (ratePopUp.levelNumbers.Contains(levelNo))
        {
            Device.ShowDialog(ratePopUp.message);
        }
    }
    #endregion

    #region PlayGames
    /// <summary>
    /// Signs in, or out when already signed in, and answers through ExternalInterfaceHandler.
    /// </summary>
    public void GoogleSignIn()
    {
        if (GooglePlayGamesHandler.Instance.isSignIn)
        {
            PlayGamesService.SignOut();
            GooglePlayGamesHandler.Instance.isSignIn = false;
            ExternalInterfaceHandler.Instance.OnSignedOutResponse();
        }
        else if (PlayGamesService.SignIn())
        {
            GooglePlayGamesHandler.Instance.isSignIn = true;
            ExternalInterfaceHandler.Instance.OnSignedInResponse();
        }
    }

    public void ShowLeaderboard()
    {
        PlayGamesService.ShowLeaderboard();
    }

    public void ShowAcheivments()
    {
        PlayGamesService.ShowAchievements();
    }

    public void UnlockAchievment(string id)
    {
        if (GooglePlayGamesHandler.Instance.isSignIn)
        {
            PlayGamesService.UnlockAchievement(id);
        }
    }

    public void PushScoreToLeaderboard(string id, int score)
    {
        if (GooglePlayGamesHandler.Instance.isSignIn)
        {
            PlayGamesService.ReportScore(id, score);
        }
    }
    #endregion
}
