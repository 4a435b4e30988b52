/*
 * Runs the car selection screen. It shows one car model at a time with its name and stat bars, and
 * offers unlocks by coins, rewarded videos, a share, a 24-hour countdown or an in-app purchase.
 * Unlock state lives in StaticVariables.strUnlockedCars, one character per car where '1' means
 * unlocked, indexed by iSelectedCar - 1 because car numbers start at 1. Button presses go through
 * OnButtonClick, which either steps the selection or starts an unlock. Each successful unlock
 * rewrites that string in OnBuySuccess, which then calls SetSelectedCarDetails to redraw the
 * panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class CarDetails
{
    public string _carName;
    /// <summary>
    /// The three bar values are assigned straight to Image.fillAmount, so 0 to 1 is the range that
    /// shows on screen.
    /// </summary>
    public float _fHealthBar;
    public float _fSpeedBar;
    public float _fChainBar;
   
    /// <summary>
    /// CarCost is the coin price checked by OnBuyWithCost; VideoToWatch is how many rewarded videos
    /// unlock the car.
    /// </summary>
    public int CarCost,VideoToWatch;
}

public class CarSelectionHandler : MonoBehaviour
{
    public GameObject _CarsParent;
    /// <summary>
    /// _Cars and _carDetails are both indexed by iSelectedCar - 1, so each needs an entry for every
    /// car number up to 10, the highest the Next button reaches.
    /// </summary>
    public GameObject[] _Cars;
    public CarDetails[] _carDetails;

    public Text _CarName;
    public Image _HandlingBar, _SpeedBar, _ChainBar;
    public GameObject obj_Next, obj_Prev, obj_Locked, obj_Lock;
    public GameObject obj_BuyCars, obj_BuyShare;
    /// <summary>
    /// costOfPurchase is cached when the shown car changes; VideosCount is the number of videos
    /// still needed for the shown car.
    /// </summary>
    private int costOfPurchase, VideosCount = 0;
    public Text txt_BuyCost, txt_VideoCost;

    public static CarSelectionHandler instance;
    public TimeSpan _differenceTime;
    /// <summary>
    /// Holds the moment the car 3 countdown began, read back from PlayerPrefs in Start.
    /// </summary>
    public DateTime savedTime;

    public Text _3rdVehicleTimer, _3rdVehiclePrice;

    private bool testing = false;

    private void OnEnable()
    {
        SetSelectedCarDetails();
        CarCameraVisibility(true);
    }
    private void OnDisable()
    {
        CarCameraVisibility(false);
    }

    private void Start()
    {
        instance = this;
        if (!PlayerPrefs.HasKey("Timer3rdVehicle"))
        {
            // Only the first run stores the current time, so the countdown keeps its start across
            // sessions; the write and the parse below both use the current culture's date format.
            PlayerPrefs.SetString("Timer3rdVehicle", DateTime.Now.ToString());
        }
        savedTime = Convert.ToDateTime(PlayerPrefs.GetString("Timer3rdVehicle"));

        // Product number 9 is the same one that Buy3rdCar and the "thirdcarunlock" button buy.
        PluginManager.Instance.SetProductText(9, _3rdVehiclePrice, PluginManager.InAppPriceType.Normal);
    }

    /// <summary>
    /// Starting at 1 lets the first Update run the countdown check immediately.
    /// </summary>
    private float _timer = 1f;

    private void Update()
    {
        _timer += Time.deltaTime;

        if (_timer >= 1)
        {
            // Resetting to 0 limits the check and label update to about once per second.
            _timer = 0;

            if (!StaticVariables._is3rdVehicleUnlocked)
            {
                
            _differenceTime = DateTime.Now - savedTime;

            // TimeSpan.Hours is only the 0–23 hour part, so the unlock comes from Days reaching 1;
            // for example, 25 hours elapsed gives Days 1 and Hours 1.
            if (_differenceTime.Hours >= 24 || _differenceTime.Days >= 1)
            {
                // The flag is set before OnBuySuccess so later ticks skip this block and do not
                // unlock again.
                StaticVariables._is3rdVehicleUnlocked = true;
                OnBuySuccess(3);
            }
            else
            {
                // Shows the time remaining; for example, 3h 15m 20s elapsed displays 20:44:39.
                _3rdVehicleTimer.text = (23 - _differenceTime.Hours).ToString("00") + ":" + (59 - _differenceTime.Minutes).ToString("00") + ":" + (59 - _differenceTime.Seconds).ToString("00");
            }
            }
            
        }
    }

    /// <summary>
    /// Starting at -1 makes the first SetSelectedCarDetails call always draw the model and stats.
    /// </summary>
    private int selectedcar = -1;
    public void SetSelectedCarDetails()
    {
        // The model, stats and cost are redrawn only when the selection changed, but the video
        // count and lock panels below refresh on every call.
        if (selectedcar != StaticVariables.iSelectedCar - 1)
        {
            foreach (GameObject t in _Cars)
            {
                t.SetActive(false);
            }
            _Cars[StaticVariables.iSelectedCar - 1].SetActive(true);
            SetVisibilityNextPrev();

            _CarName.text = string.Empty + _carDetails[StaticVariables.iSelectedCar - 1]._carName;
            _HandlingBar.fillAmount = _carDetails[StaticVariables.iSelectedCar - 1]._fHealthBar;
            _SpeedBar.fillAmount = _carDetails[StaticVariables.iSelectedCar - 1]._fSpeedBar;
            _ChainBar.fillAmount = _carDetails[StaticVariables.iSelectedCar - 1]._fChainBar;

            costOfPurchase = _carDetails[StaticVariables.iSelectedCar - 1].CarCost;
            selectedcar = StaticVariables.iSelectedCar - 1;
        }

        // Remaining videos = required minus watched; for example, VideoToWatch 3 with 1 watched
        // gives 2.
        VideosCount = _carDetails[StaticVariables.iSelectedCar - 1].VideoToWatch-PlayerPrefs.GetInt("VideoUnlockCar_" + StaticVariables.iSelectedCar);

        if (StaticVariables.strUnlockedCars.Substring(StaticVariables.iSelectedCar - 1, 1) == "1")
        {
            obj_Lock.SetActive(false);
            obj_Locked.SetActive(false);
        }
        else
        {
            obj_Lock.SetActive(true);
            obj_Locked.SetActive(true);

            // Car 3 shows the share panel instead of the buy panel.
            if (StaticVariables.iSelectedCar == 3)
            {
                obj_BuyCars.SetActive(false);
                obj_BuyShare.SetActive(true);
            }
            else
            {
                obj_BuyCars.SetActive(true);
                obj_BuyShare.SetActive(false);
            }

            txt_BuyCost.text = string.Empty + costOfPurchase;
            txt_VideoCost.text = "Watch " + VideosCount + " Videos";
        }
        if (AchievementHandler.Instance)
            AchievementHandler.Instance.CheckForAchievements();
    }

    private void OnBuyWithCost()
    {
        // If there are not enough coins, no coins are taken and the shop opens instead.
        if (costOfPurchase <= StaticVariables.iTotalCoins)
        {
            StaticVariables.iTotalCoins -= costOfPurchase;
            OnBuySuccess();
        }
        else
        {
            MenuHandler.Instance.OnButtonClick("Shop");
        }
    }

    /// <summary>
    /// Callback from the rewarded video. It adds one to this car's saved watch count and unlocks
    /// the car once the count reaches VideoToWatch.
    /// </summary>
    public void OnVideoSuccess(eBUTTON_CALL_STATE mSta)
    {
        if (mSta == eBUTTON_CALL_STATE.CharacterUnlockVideoAds)
        {
            int temp = PlayerPrefs.GetInt("VideoUnlockCar_" + StaticVariables.iSelectedCar) + 1;
            PlayerPrefs.SetInt("VideoUnlockCar_" + StaticVariables.iSelectedCar, temp);
            VideosCount = _carDetails[StaticVariables.iSelectedCar - 1].VideoToWatch - PlayerPrefs.GetInt("VideoUnlockCar_" + StaticVariables.iSelectedCar);
            if (VideosCount <= 0)
            {
                OnBuySuccess();
            }
            SetSelectedCarDetails();
        }
    }

    /// <summary>
    /// A finished share only redraws the panel; nothing is unlocked here.
    /// </summary>
    public void OnShareSuccess(eBUTTON_CALL_STATE mSta)
    {
        if (mSta == eBUTTON_CALL_STATE.FBShare)
        {
            SetSelectedCarDetails();
        }
    }

    /// <summary>
    /// Sets the selected car's character in strUnlockedCars to '1'. It is reached from coin and
    /// video unlocks; the timer unlocks car 3 whichever car is shown.
    /// </summary>
    public void OnBuySuccess()
    {
        OnBuySuccess(StaticVariables.iSelectedCar);
    }

    /// <summary>
    /// iCar is 1-based. Only that car's character becomes '1', and the string is rebuilt from the
    /// array with every other character kept.
    /// </summary>
    public void OnBuySuccess(int iCar)
    {
        string strName = StaticVariables.strUnlockedCars;
        char[] replacedChars = strName.ToCharArray();
        replacedChars[iCar - 1] = '1';

        strName = string.Empty;
        foreach (char temp in replacedChars)
        {
            strName += temp.ToString();
        }

        StaticVariables.strUnlockedCars = strName;
        Debug.Log("strUnlockedCars:" + StaticVariables.strUnlockedCars);

        PluginManager.Instance.ShowToast("Congratulations! New Car have Unlocked..!");
        SetSelectedCarDetails();
        // Lets the menu update its buttons for the new unlock state.
        MenuHandler.Instance.CheckForButtonVisibility();
    }

    /// <summary>
    /// The bounds 1 and 10 match the limits in OnNextClick and OnPrevClick.
    /// </summary>
    private void SetVisibilityNextPrev()
    {
        if (StaticVariables.iSelectedCar <= 1)
        {
            obj_Prev.SetActive(false);
            obj_Next.SetActive(true);
        }
        else if (StaticVariables.iSelectedCar >= 10)
        {
            obj_Next.SetActive(false);
            obj_Prev.SetActive(true);
        }
        else
        {
            obj_Prev.SetActive(true);
            obj_Next.SetActive(true);
        }
    }

    /// <summary>
    /// Buttons are matched by name and only act while the game state is CarSelection; the click
    /// sound plays in every state.
    /// </summary>
    public void OnButtonClick(string _btnName)
    {
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
        }

        switch (StaticVariables.mGameState)
        {
            case eGAMESTATE.CarSelection:
                if (_btnName == "Next")
                {
                    OnNextClick();
                }
                else if (_btnName == "Prev")
                {
                    OnPrevClick();
                }
                else if (_btnName == "Buy")
                {
                    OnBuyWithCost();
                }
                else if (_btnName == "VideoUnlock")
                {
                    // OnVideoSuccess is called back when the external video call finishes.
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CharacterUnlockVideoAds, OnVideoSuccess);
                }
                else if (_btnName == "ShareToUnlock")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare, OnShareSuccess);
                }
                else if (_btnName == "thirdcarunlock")
                    PluginManager.Instance.PurchaseProduct(9, PluginManager.InAppPriceType.Normal);
                break;
        }
    }
    private void OnNextClick()
    {
        if (StaticVariables.iSelectedCar >= 10)
        {
            return;
        }
        StaticVariables.iSelectedCar += 1;
        SetSelectedCarDetails();
    }

    private void OnPrevClick()
    {
        if (StaticVariables.iSelectedCar <= 1)
        {
            return;
        }
        StaticVariables.iSelectedCar -= 1;
        SetSelectedCarDetails();
    }

    public void CarCameraVisibility(bool isVisible)
    {
        // Does nothing when no car parent is assigned.
        if(_CarsParent)
        {
            _CarsParent.SetActive(isVisible);
        }
    }

    public void Buy3rdCar()
    {
        PluginManager.Instance.PurchaseProduct(9, PluginManager.InAppPriceType.Normal);
    }
}
