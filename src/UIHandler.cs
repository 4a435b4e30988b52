/*
 * Drives the gameplay scene's popups and routes every UI button through one entry point,
 * OnButtonClick, which picks an action from the pressed button's name and the shared
 * StaticVariables.mGameState. Each method that shows a popup also sets that state, so a button
 * only works in the popup it belongs to. While the state is None, such as between the end of a
 * level and its popup appearing, presses are ignored. Level fail, level complete and the
 * instruction screen are scheduled with Invoke by method name, so those method names must match
 * the strings. Ads, sharing and purchases go out through ExternalInterfaceHandler or
 * PluginManager, and their results come back through the public callback methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class UIHandler : MonoBehaviour
{
    /// <summary>
    /// Instance is set in Awake, restored in OnEnable if empty and cleared in OnDisable, so it is
    /// null while this handler is disabled.
    /// </summary>
    public static UIHandler Instance;
    public GameObject obj_LF, obj_LC, obj_Pause, obj_Instruction, obj_RetriveLevel, obj_Ratepopup;
    private Transform _CheckPoint;
    public Text _SoundTxt;
    public Text _cointoAdd;
    public GameObject _cointoAddParent;
    [HideInInspector]
    public int iTotalExtraRewards;
    int levelNumber;
    public GameObject[] unlockall;
    void Awake()
    {
        // The saved iSoundStatus (0 or 1) is applied to the global listener before the sound label
        // is set, so the scene starts with the saved mute state.
        AudioListener.volume = StaticVariables.iSoundStatus;
        SetSoundState();
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Theme1);
        }
        Instance = this;
    }
    void OnEnable()
    {
        if (Instance == null) { Instance = this; }
    }
    void OnDisable()
    {
        if (Instance) { Instance = null; }
    }
    // Use this for initialization
    void Start()
    {
        StaticVariables.b_isShowCharacterSelection = false;
        StaticVariables.b_isShowLevelSelection = false;

        // GetInt returns 0 for a missing key, so the instructions appear 0.75 s after the first
        // start and stop appearing once OnInstructionOkClick saves 1.
        if (PlayerPrefs.GetInt("Ins_CC") != 1)
        {
            Invoke("ShowInstruction", 0.75f);
        }
        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.GamePlay);
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void OnButtonClick(string _btnName)
    {
        // The click sound plays for every press, even one the current state then ignores.
        if (SoundsHandler.Instance) { SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button); }

        // Button names not listed under the current state, and any press while the state is None,
        // fall through with no effect.
        switch (StaticVariables.mGameState)
        {
            case eGAMESTATE.GamePlay:
                if (_btnName == "Pause")
                {
                    ShowPause();
                }
                break;
            case eGAMESTATE.LevelFail:
                if (_btnName == "Retry")
                {
                    OnRetryClick();
                }
                else if (_btnName == "Home")
                {
                    OnHomeClick();
                }
                else if (_btnName == "MG")
                {
                    PluginManager.Instance.NativeShare(NativeShare.FACEBOOK);
                }
                else if (_btnName == "Free500")
                {
                    OnShowVideo(1);//Extra coins
                }
                else if (_btnName == "UnlockAll")
                {
                    // In LevelFail the UnlockAll button buys product 2 directly through
                    // PluginManager, while LevelComplete routes the same button name through
                    // ExternalInterfaceHandler with InAppPurchaseCallback.
                    PluginManager.Instance.PurchaseProduct(2, PluginManager.InAppPriceType.Normal);
                }
                break;
            case eGAMESTATE.LevelComplete:
                if (_btnName == "Next")
                {
                    OnNextClick();
                }
                else if (_btnName == "Retry")
                {
                    OnRetryClick();
                }
                else if (_btnName == "Home")
                {
                    OnHomeClick();
                }
                else if (_btnName == "MG")
                {
                    PluginManager.Instance.NativeShare(NativeShare.FACEBOOK);
                }
                else if (_btnName == "Free500")
                {
                    OnShowVideo(1);//Extra coins
                }
                else if (_btnName == "2X")
                {
                    OnShowVideo(2);//2X rewards
                }
                else if (_btnName == "Like")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBLike);
                }
                else if (_btnName == "Share")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FBShare);
                }
                else if (_btnName == "UnlockAll")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels_Character, InAppPurchaseCallback);
                }
                break;
            case eGAMESTATE.Pause:
                if (_btnName == "Resume")
                {
                    OnResumeClick();
                }
                else if (_btnName == "Retry")
                {
                    OnRetryClick();
                }
                else if (_btnName == "Home")
                {
                    OnHomeClick();
                }
                else if (_btnName == "Sound")
                {
                    if (SoundsHandler.Instance)
                    {
                        SoundsHandler.Instance.ChangeSoundState();
                    }
                    // The label is refreshed from the stored status even when no SoundsHandler
                    // exists to toggle it.
                    SetSoundState();
                }
                else if (_btnName == "Free500")
                {
                    OnShowVideo(1);//Extra coins
                }
                else if (_btnName == "MG")
                {
                    ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
                }
                break;
            case eGAMESTATE.Instruction:
                if (_btnName == "Ok")
                {
                    OnInstructionOkClick();
                }
                break;
            case eGAMESTATE.RetriveLevel:
                if (_btnName == "Resume")
                {
                    onRetriveClick();
                }
                else if (_btnName == "Cancel")
                {
                    OnRetriveCancel();
                }
                break;
        }
    }
    private void SetSoundState()
    {
        if (StaticVariables.iSoundStatus == 1)
        {
            _SoundTxt.text = "Sound On";
        }
        else
        {
            _SoundTxt.text = "Sound Off";
        }
    }
    private void OnShowVideo(int videoID)
    {
        if (videoID == 1)
        {
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds);
        }
        else if (videoID == 2)
        {
            ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.RewardVideoAds);
        }
    }
    public void OnVideoSuccess(eBUTTON_CALL_STATE mVideoState)
    {
        // Only the doubled-reward video is handled here; other video states do nothing.
        if (mVideoState == eBUTTON_CALL_STATE.RewardVideoAds)
        {
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! Rewards are doubled Successfully!");
            obj_LC.GetComponent<LevelCompleteAnimation>().Video2XRewards();
        }
    }


    public void ShowInstruction()
    {
        StaticVariables.mGameState = eGAMESTATE.Instruction;
        obj_Instruction.SetActive(true);
    }
    private void OnInstructionOkClick()
    {
        PlayerPrefs.SetInt("Ins_CC", 1);
        obj_Instruction.SetActive(false);
        StaticVariables.mGameState = eGAMESTATE.GamePlay;
    }

    public void ShowRetriveLevel()
    {
        // The game is paused before the state changes, so play stops while the continue offer is
        // on screen.
        GameController.Instance.OnPause();
        StaticVariables.mGameState = eGAMESTATE.RetriveLevel;
        obj_RetriveLevel.SetActive(true);
    }
    void onRetriveClick()
    {
        ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ResumeVideoAds);
    }
    public void OnRetriveVideoSuccess()
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        // _CheckPoint is the last transform passed to UpdateCheckPoint, so play resumes from
        // there.
        GameController.Instance.OnResumeGameSuccess(_CheckPoint);
        obj_RetriveLevel.SetActive(false);
    }
    void OnRetriveCancel()
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        obj_RetriveLevel.SetActive(false);
        // Cancelling shows the fail popup at once, without the 3 s delay that ShowLevelFail uses.
        EnabledLevelFailAfterDelay();
    }

    public void ShowPause()
    {
        StaticVariables.mGameState = eGAMESTATE.Pause;
        obj_Pause.SetActive(true);
        GameController.Instance.OnPause();
    }
    public void UpdateCheckPoint(Transform _pt)
    {
        _CheckPoint = _pt;
    }

    public void UpdateReward()
    {
        //Show Plus animation
        int _r = Random.Range(50, 150);
        // The int overload of Random.Range excludes its upper bound, so each reward is 50 to 149
        // coins; for example, 73 is added to the total and shown as "+73".
        iTotalExtraRewards += _r;
        _cointoAdd.text = "+" + _r;
        _cointoAddParent.SetActive(true);
        // A shake still running from an earlier reward is removed, so the new one restarts its
        // full 2 s instead of stacking.
        if (_cointoAddParent.GetComponent<iTween>())
        {
            DestroyImmediate(_cointoAddParent.GetComponent<iTween>());
        }
        // When the 2 s shake completes, iTween calls DisableAfterDelay by name to hide the reward
        // text.
        iTween.ShakeScale(_cointoAddParent, iTween.Hash("amount", Vector3.one * 0.05f, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "DisableAfterDelay", "oncompletetarget", this.gameObject));

    }
    public void DisableAfterDelay()
    {
        _cointoAddParent.SetActive(false);
    }

    public void ShowLevelFail()
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        // With no checkpoint set, the fail popup follows; otherwise the player is first offered a
        // resume, both after 3 s. The state stays None meanwhile, so no button reacts.
        if (_CheckPoint == null)
        {
            Invoke("EnabledLevelFailAfterDelay", 3f);
        }
        else
        {
            Invoke("ShowRetriveLevel", 3f);
        }
    }
    void EnabledLevelFailAfterDelay()
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        obj_LF.SetActive(true);
        StartCoroutine(obj_LF.GetComponent<LevelFailAnimation>().EntryAnimation(eGAMESTATE.LevelFail));
        CheckForButtonVisibility();
    }
    public void ShowLevelComplete()
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        Invoke("EnableLevelComplete", 3f);
    }
    void EnableLevelComplete()
    {
        StaticVariables.mGameState = eGAMESTATE.None;
        obj_LC.SetActive(true);
        StartCoroutine(obj_LC.GetComponent<LevelCompleteAnimation>().EntryAnimation(eGAMESTATE.LevelComplete));
        CheckForButtonVisibility();
        // The level number saved in the "levelNo" preference is passed to the rate prompt.
        PluginManager.Instance.ShowRatePopUp(PlayerPrefs.GetInt("levelNo"));
    }

    private void OnResumeClick()
    {
        obj_Pause.SetActive(false);
        StaticVariables.mGameState = eGAMESTATE.GamePlay;
        GameController.Instance.OnResume();
    }
    private void OnNextClick()
    {
        // Next and Retry each set a flag before leaving, and Start clears both on entry. All three
        // routes load LoadingScene with MenuScene named as the scene to load next.
        StaticVariables.b_isShowLevelSelection = true;
        StaticVariables.sSceneToBeLoaded = "MenuScene";
        SceneManager.LoadScene("LoadingScene");
    }
    private void OnRetryClick()
    {
        StaticVariables.b_isShowCharacterSelection = true;
        StaticVariables.sSceneToBeLoaded = "MenuScene";
        SceneManager.LoadScene("LoadingScene");
    }
    private void OnHomeClick()
    {
        StaticVariables.sSceneToBeLoaded = "MenuScene";
        SceneManager.LoadScene("LoadingScene");
    }



    /// <summary>
    /// Passed along with the unlock-all request. For UnlockAllLevels_Character it marks all cars
    /// and levels unlocked, and for any state it then re-checks the unlock buttons.
    /// </summary>
    public void InAppPurchaseCallback(eBUTTON_CALL_STATE mSta)
    {
        if (mSta == eBUTTON_CALL_STATE.UnlockAllLevels_Character)
        {
            StaticVariables.strUnlockedCars = "1111111111";
            StaticVariables.iUnlockedLevels = StaticVariables.iTotalLevels;
            ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! All Cars and Levels are unlocked Successfully!");
        }
        CheckForButtonVisibility();
    }

    public void CheckForButtonVisibility()
    {
        bool levels = false;
        bool cars = false;
        // Levels count as unlocked at or above the total; cars only when the string equals the one
        // written by InAppPurchaseCallback.
        if (StaticVariables.iUnlockedLevels >= StaticVariables.iTotalLevels)
        {
            levels = true;
        }
        if (StaticVariables.strUnlockedCars == "1111111111")
        {
            cars = true;
        }
        if (levels && cars)
        {
            // The buttons are only ever hidden here, never shown again, and unlockall needs at
            // least two entries once everything is unlocked.
            unlockall[0].SetActive(false);
            unlockall[1].SetActive(false);
        }
    }
}
