/*
 * Drives the front-end menu: it picks the first page from flags in StaticVariables, routes every
 * UI button press through OnButtonClick according to StaticVariables.mGameState, and moves between
 * pages with paired Show and Close coroutines. Each Show coroutine sets the state to None, waits,
 * activates its page and starts MenuPageAnimation.EntryAnimation, which sets the state to that
 * page when it finishes. While the state is None, OnButtonClick matches no case, so clicks during
 * a transition are ignored. Purchases and videos are requested through PluginManager and
 * ExternalInterfaceHandler, and InAppPurchaseCallback applies rewards and then hides offers that
 * no longer apply.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MenuHandler : MonoBehaviour {
	/// <summary>
	/// Points at the enabled menu. It is assigned in Awake and OnEnable and cleared in OnDisable,
	/// so it is null while this handler is disabled.
	/// </summary>
	public static MenuHandler Instance;

	/// <summary>
	/// Page roots switched on by the Show coroutines and off by their exit animations;
	/// obj_StorePlus is instead hidden while the Shop page is open and shown again after it closes.
	/// </summary>
	public GameObject	obj_Menu,
						obj_LS,
						obj_CS,
						obj_Settings,
						obj_Store,
						obj_Shop,
						obj_Credits,
						obj_DailyBous,
						obj_FirstTimeBonus,
						obj_FreeCash,
						obj_StorePlus;

	/// <summary>
	/// Purchase offer buttons that CheckForButtonVisibility hides once what they sell is owned;
	/// btn_WatchVideo is switched separately by SetVisibilityOfButton.
	/// </summary>
	public GameObject btn_UnlockLevel_LS,
					  btn_UnlockLevel_Store,
					  btn_UpgradeAll_CS,
					  btn_UpgradeAll_Store,
					  btn_UnlockAll,
					  btn_WatchVideo,
					  btn_Rate;

	public Transform	obj_LevelContent;
	public GameObject menuunlockall;
	public GameObject adsfree;

	public Text txt_SignIn;

	public Text _SoundTxt;

	#region SOCIAL
	[Header("SOCIAL")]
	public GameObject obj_BtnFB;
	public GameObject obj_BtnTweet;
	public GameObject obj_BtnInsta;
	public GameObject obj_BtnYoutube;
	#endregion

	/// <summary>
	/// Page that opened the Shop, recorded just before switching to it, so Shop's Back button can
	/// return to that same page.
	/// </summary>
	eGAMESTATE mPrevState;

	#region INITIAL_CALLS
	/// <summary>
	/// Applies the stored sound status as the global listener volume before anything plays, so 0
	/// mutes and 1 plays at full volume. It then syncs the label and asks SoundsHandler, if
	/// present, for the menu background track.
	/// </summary>
	void Awake () {
		AudioListener.volume = StaticVariables.iSoundStatus;
		SetSoundState ();

		if(SoundsHandler.Instance) {
			SoundsHandler.Instance.OnChangeBGSound (eBGSoundSource.Menu);
		}
		Instance = this;
	}

	/// <summary>
	/// Restores Instance after a disable and enable cycle, because OnDisable cleared it.
	/// </summary>
	void OnEnable() {
		if(Instance == null) {
			Instance = this;
		}
	}

	void OnDisable() {
		if(Instance) {
			Instance = null;
		}
	}

	/// <summary>
	/// Another scene can ask the menu to open on Level Selection or Car Selection by setting a
	/// StaticVariables flag; level selection wins if both are set. Both flags are cleared below, so
	/// the next menu load opens the main menu.
	/// </summary>
	void Start () {
		if (StaticVariables.b_isShowLevelSelection) {
			StartCoroutine (ShowLevelSelectionPage (0f));
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.HideGPlus);
		} else if (StaticVariables.b_isShowCharacterSelection) {
			StartCoroutine (ShowCharacterSelection (0f));
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.HideGPlus);
		} else {
			StartCoroutine (ShowMenuPage ());
		}

		CheckForButtonVisibility ();

		StaticVariables.b_isShowCharacterSelection = false;
		StaticVariables.b_isShowLevelSelection = false;

		CheckSocialBtnVisibility ();

		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls (eADS_STATE.Menu);

		// Sign-in state is read half a second later rather than now; SignInResponse and
		// SignOutCall update the same label directly when called.
		Invoke("CheckForAuthenticationSuccess",0.5f);
		CheckNoAdsButton();
	}
	
	/// <summary>
	/// Hides the remove-ads offer if saved game data records the purchase; it is run again after a
	/// RemoveAds purchase.
	/// </summary>
	void CheckNoAdsButton(){
		if (GameDataHandler.Instance.GameData.NoadsPurchased) {
			adsfree.SetActive (false);
		}
	}

	public void CheckForAuthenticationSuccess(){
		if(GooglePlayGamesHandler.Instance.isSignIn == false){
			txt_SignIn.text = "Sign In";
		} else {
			txt_SignIn.text = "Sign Out";
		}
	}
	public void SignInResponse(){
		txt_SignIn.text = "Sign Out";
	}
	public void SignOutCall(){
		txt_SignIn.text = "Sign In";
	}
	#endregion
	#region TOP_MENU_VISIBILITY
	void SetVisibilityOfButton(bool isVisible) {
		btn_WatchVideo.SetActive (isVisible);
	}
	#endregion
	#region LEVEL_SELECTION
	void SetLevelContentPos() {
		// Scrolls the level list so the row holding the highest unlocked level is in view, with
		// five levels per row and 170 units per row. Example: 12 unlocked gives floor(11 / 5) = 2
		// rows, so y = 340; 1 to 5 unlocked gives y = 0.
		float temp = 170 * Mathf.FloorToInt ((StaticVariables.iUnlockedLevels - 1) / 5f);
		obj_LevelContent.transform.localPosition = new Vector3(obj_LevelContent.transform.localPosition.x, temp, obj_LevelContent.transform.localPosition.z);
	}
	#endregion
	#region MAIN_MENU_BTN_HANDLER
	/// <summary>
	/// Single entry point for UI buttons, which pass their name. The same name can mean different
	/// actions on different pages, chosen by the current game state; when the state is None during
	/// a transition, only the click sound plays.
	/// </summary>
	public void OnButtonClick(string _btnName) {
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.Button);
		}

		switch (StaticVariables.mGameState) {
		#region MENU_PAGE
		case eGAMESTATE.Menu : {
			// These two purchase checks are separate from the navigation chain below, so they run
			// before it and regardless of its outcome.
			if (_btnName == "RemoveAds") {
	                        PluginManager.Instance.PurchaseProduct(8,PluginManager.InAppPriceType.Normal);
	                }
	                if (_btnName == "UnlockAll") {
				PluginManager.Instance.PurchaseProduct(2,PluginManager.InAppPriceType.Normal);
	                }

				if (_btnName == "Settings") {
					// Each navigation sets the state to None first, so a second click cannot act
					// on the page being closed. The next page appears 0.1 s later, while the old
					// page's 0.25 s exit animation is still running.
					StaticVariables.mGameState = eGAMESTATE.None;
					StartCoroutine (CloseMenuPage ());
					StartCoroutine (ShowSettingsPage (0.1f));
				} else if (_btnName == "Store") {
					StaticVariables.mGameState = eGAMESTATE.None;
					StartCoroutine (CloseMenuPage ());
					StartCoroutine (ShowStorePage (0.1f));
				} else if (_btnName == "Shop") {
					mPrevState = eGAMESTATE.Menu;
					StaticVariables.mGameState = eGAMESTATE.None;
					StartCoroutine (CloseMenuPage ());
					StartCoroutine (ShowShopPage (0.1f));
				} else if (_btnName == "Play") {
					StaticVariables.mGameState = eGAMESTATE.None;
					StartCoroutine (CloseMenuPage ());
					StartCoroutine (ShowLevelSelectionPage (0.1f));
				} else if (_btnName == "Free500") {
					// Video id 1 requests the coin video through OnShowVideo.
					OnShowVideo (1);
				}
				else if (_btnName == "SignIn") {
				ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SignIn);
			} else if (_btnName == "LB") {
				PluginManager.Instance.ShowLeaderboard();
			} else if (_btnName == "Ach") {
				PluginManager.Instance.ShowAcheivments();
			} else if (_btnName == "MG") {
				PluginManager.Instance.MoreGames();
			} else if (_btnName == "Rate") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.Rate);
				Invoke ("CheckSocialBtnVisibility", 2f);
			}
		}
			break;
                        #endregion
                        #region LEVEL_SELECTION_PAGE
		case eGAMESTATE.LevelSelection: {
				if (_btnName == "Back") {
					StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseLevelSelectionPage ());
				StartCoroutine (ShowMenuPage (0.1f));
			} else if (_btnName == "Lvls") {
				StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseLevelSelectionPage ());
				StartCoroutine (ShowCharacterSelection (0.1f));
			} else if (_btnName == "Shop") {
				mPrevState = eGAMESTATE.LevelSelection;
				StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseLevelSelectionPage ());
				StartCoroutine (ShowShopPage (0.1f));
			} else if (_btnName == "UnlockLevels") {
				PluginManager.Instance.PurchaseProduct(0,PluginManager.InAppPriceType.Normal);
                  // Two calls are made: a plugin purchase of product 0 and an external
                  // unlock-all-levels request that is handed InAppPurchaseCallback as its
                  // callback.
                  ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllLevels, InAppPurchaseCallback);
			} 
			else if (_btnName == "Free500") {
				OnShowVideo (1);
			} else if (_btnName == "MG") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
			}
		}
			break;
                        #endregion
                        #region SETTINGS_PAGE
		case eGAMESTATE.Settings: {
				if (_btnName == "Back") {
					StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseSettingsPage ());
				StartCoroutine (ShowMenuPage (0.1f));
			} else if (_btnName == "Shop") {
				mPrevState = eGAMESTATE.Settings;
				StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseSettingsPage ());
				StartCoroutine (ShowShopPage (0.1f));
			} else if (_btnName == "Credits") {
				StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseSettingsPage ());
				StartCoroutine (ShowCreditsPage (0.1f));
			} 
			else if (_btnName == "Free500") {
				OnShowVideo (1);
			} else if (_btnName == "Promo") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.PromoCode);
			} else if (_btnName == "MG") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
			} else if (_btnName == "Sound") {
				if (SoundsHandler.Instance) {
					SoundsHandler.Instance.ChangeSoundState ();
				}
				SetSoundState ();
			}
		}
			break;
                        #endregion
                        #region STORE_PAGE
		case eGAMESTATE.Store: {
				if (_btnName == "Back") {
					StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseStorePage ());
				StartCoroutine (ShowMenuPage (0.1f));
			} else if (_btnName == "Shop") {
				mPrevState = eGAMESTATE.Store;
				StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseStorePage ());
				StartCoroutine (ShowShopPage (0.1f));
			} else if (_btnName == "UnlockLevels") {
				PluginManager.Instance.PurchaseProduct(0,PluginManager.InAppPriceType.Normal);
				Debug.Log ("UnlockLevels");
			} else if (_btnName == "UpgradeAll") {
				PluginManager.Instance.PurchaseProduct(1,PluginManager.InAppPriceType.Normal);
			} else if (_btnName == "UnlockAll") {
				PluginManager.Instance.PurchaseProduct(2,PluginManager.InAppPriceType.Normal);
			} else if (_btnName == "Free500") {
				OnShowVideo (1);
			} else if (_btnName == "MG") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
			}
		}
			break;
                        #endregion
                        #region CREDITS_PAGE
		case eGAMESTATE.Credits: {
				if (_btnName == "Back") {
					StaticVariables.mGameState = eGAMESTATE.None;
					StartCoroutine (CloseCreditsPage ());
					// Credits is entered from Settings, so Back returns to Settings rather than to
					// the main menu.
					StartCoroutine (ShowSettingsPage (0.1f));
				} else if (_btnName == "Shop") {
					mPrevState = eGAMESTATE.Credits;
					StaticVariables.mGameState = eGAMESTATE.None;
					StartCoroutine (CloseCreditsPage ());
					StartCoroutine (ShowShopPage (0.1f));
				} 
				else if (_btnName == "Free500") {
					OnShowVideo (1);
				}
			}
			break;
                        #endregion
                        #region CAR_SELECTION_PAGE
		case eGAMESTATE.CarSelection: {
				if (_btnName == "Back") {
					StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseCharacterSelection ());
				StartCoroutine (ShowLevelSelectionPage (0.1f));
			} else if (_btnName == "Shop") {
				mPrevState = eGAMESTATE.CarSelection;
				StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseCharacterSelection ());
				StartCoroutine (ShowShopPage (0.1f));
			} else if (_btnName == "Play") {
				// Levels listed in SnowLevelsArray use the Theme2 scene and all others use Theme1.
				// The choice is stored in StaticVariables.sSceneToBeLoaded before switching to
				// LoadingScene.
				if(StaticVariables.SnowLevelsArray.Contains(StaticVariables.iSelectedLevel)){
					StaticVariables.sSceneToBeLoaded = "Theme2"; 
				}
				else{
					StaticVariables.sSceneToBeLoaded = "Theme1"; 
				}
				StaticVariables.mGameState = eGAMESTATE.None;
				UnityEngine.SceneManagement.SceneManager.LoadScene ("LoadingScene");
			} else if (_btnName == "FreeCash") {
				StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseCharacterSelection ());
				StartCoroutine (ShowFreeCash (0.1f));
			} else if (_btnName == "UnlockCars") {
				PluginManager.Instance.PurchaseProduct(1,PluginManager.InAppPriceType.Normal); 
			} 
			else if (_btnName == "Free500") {
				OnShowVideo (1);
			} else if (_btnName == "MG") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
			}
		}
			break;
                        #endregion
                        #region SHOP_PAGE
		case eGAMESTATE.Shop: {
				if (_btnName == "Back") {
					StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseShopPage ());
				// Returns to whichever page recorded itself in mPrevState when it opened the Shop.
				switch (mPrevState) {
				case eGAMESTATE.Menu:
					StartCoroutine (ShowMenuPage (0.1f));
					break;
				case eGAMESTATE.LevelSelection:
					StartCoroutine (ShowLevelSelectionPage (0.1f));
					break;
				case eGAMESTATE.Settings:
					StartCoroutine (ShowSettingsPage (0.1f));
					break;
				case eGAMESTATE.Store:
					StartCoroutine (ShowStorePage (0.1f));
					break;
				case eGAMESTATE.Credits:
					StartCoroutine (ShowCreditsPage (0.1f));
					break;
				case eGAMESTATE.CarSelection:
					StartCoroutine (ShowCharacterSelection (0.1f));
					break;
				}
			} else if (_btnName == "WatchVideo") {
				// The Shop's own video button uses id 2, which is the ShopWatchVideo request,
				// unlike Free500, which uses id 1.
				OnShowVideo (2);
			} else if (_btnName == "Buy1") {
				// Buy1 to Buy5 map to plugin products 3 to 7 in order.
				PluginManager.Instance.PurchaseProduct(3,PluginManager.InAppPriceType.Normal);
			} else if (_btnName == "Buy2") {
				PluginManager.Instance.PurchaseProduct(4,PluginManager.InAppPriceType.Normal);
			} else if (_btnName == "Buy3") {
				PluginManager.Instance.PurchaseProduct(5,PluginManager.InAppPriceType.Normal);
			} else if (_btnName == "Buy4") {
				PluginManager.Instance.PurchaseProduct(6,PluginManager.InAppPriceType.Normal);
			} else if (_btnName == "Buy5") {
				PluginManager.Instance.PurchaseProduct(7,PluginManager.InAppPriceType.Normal);
			} 
			else if (_btnName == "Free500") {
				OnShowVideo (1);
			} else if (_btnName == "MG") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
			}
		}
			break;
                        #endregion
                        #region FREE_CASH
		case eGAMESTATE.FreeCash: {
				if (_btnName == "FB") {
					// Each social button stores a PlayerPrefs marker and then hides itself through
					// CheckSocialBtnVisibility. The marker persists, so the button stays hidden on
					// later visits too. FB writes its marker before the external call; the others
					// write it after.
					PlayerPrefs.SetInt ("FB_CC", 1);
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FreeCash_FB);
				CheckSocialBtnVisibility ();
			} else if (_btnName == "Tweet") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FreeCash_twitter);
				PlayerPrefs.SetInt ("TWEET_CC", 1);
				CheckSocialBtnVisibility ();
			} else if (_btnName == "Insta") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FreeCash_Insta);
				PlayerPrefs.SetInt ("INSTA_CC", 1);
				CheckSocialBtnVisibility ();
			} else if (_btnName == "YouTube") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FreeCash_Youtube);
				PlayerPrefs.SetInt ("YT_CC", 1);
				CheckSocialBtnVisibility ();
			} else if (_btnName == "Video") {
				OnShowVideo (2);
			} else if (_btnName == "Close") {
				StaticVariables.mGameState = eGAMESTATE.None;
				StartCoroutine (CloseFreeCash ());
				StartCoroutine (ShowCharacterSelection (0.1f));
			} 
			else if (_btnName == "Free500") {
				OnShowVideo (1);
			} else if (_btnName == "MG") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames);
			}
		}
			break;
                        #endregion
		}
	}
	#endregion

	/// <summary>
	/// Any status other than 1 is shown as off.
	/// </summary>
	void SetSoundState() {
		if (StaticVariables.iSoundStatus == 1) {
			_SoundTxt.text = "Sound On";
		} else {
			_SoundTxt.text = "Sound Off";
		}
	}

	#region SOCIAL_CHECK
	/// <summary>
	/// Only hides buttons and never shows them again. Only the existence of each key is checked,
	/// not its value.
	/// </summary>
	void CheckSocialBtnVisibility() {
		if (PlayerPrefs.HasKey ("FB_CC")) {
			obj_BtnFB.SetActive (false);
		}
		if (PlayerPrefs.HasKey ("TWEET_CC")) {
			obj_BtnTweet.SetActive (false);
		}
		if (PlayerPrefs.HasKey ("INSTA_CC")) {
			obj_BtnInsta.SetActive (false);
		}
		if (PlayerPrefs.HasKey ("YT_CC")) {
			obj_BtnYoutube.SetActive (false);
		}
	}
	#endregion

	#region VIDEO_CALL_CHECK
	/// <summary>
	/// Maps the numeric video id to an external request; ids other than 1 and 2 do nothing.
	/// </summary>
	void OnShowVideo(int videoID) {
		if (videoID == 1) {
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds);
		} else if (videoID == 2) {
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShopWatchVideo);
		}
	}

	/// <summary>
	/// Only the ResumeVideoAds result grants coins here, adding iCoin_ShopVideo to the total; every
	/// other state is ignored.
	/// </summary>
	public void OnVideoSuccess(eBUTTON_CALL_STATE mVideoState) {
		if (mVideoState == eBUTTON_CALL_STATE.ResumeVideoAds) {
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! " + StaticVariables.iCoin_ShopVideo + " Coins added Successfully!");
			StaticVariables.iTotalCoins += StaticVariables.iCoin_ShopVideo;
		}
	}
	#endregion


	#region IAP_SUCCESS_CALL
	/// <summary>
	/// Applies the reward for a purchase reported as an eBUTTON_CALL_STATE. Coin packs 1 to 5 add
	/// their StaticVariables amount to the total. Unlock states set the level count to the total
	/// and the car string to all ones, and RemoveAds stores the flag in game data. For any state,
	/// the offer buttons are rechecked at the end.
	/// </summary>
	public void InAppPurchaseCallback(eBUTTON_CALL_STATE mSta) {
		if (mSta == eBUTTON_CALL_STATE.CoinPack1) {
			StaticVariables.iTotalCoins += StaticVariables.iCoin_Shop1;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! " + StaticVariables.iCoin_Shop1 + " Coins added Successfully!");
		} else if (mSta == eBUTTON_CALL_STATE.CoinPack2) {
			StaticVariables.iTotalCoins += StaticVariables.iCoin_Shop2;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! " + StaticVariables.iCoin_Shop2 + " Coins added Successfully!");
		} else if (mSta == eBUTTON_CALL_STATE.CoinPack3) {
			StaticVariables.iTotalCoins += StaticVariables.iCoin_Shop3;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! " + StaticVariables.iCoin_Shop3 + " Coins added Successfully!");
		} else if (mSta == eBUTTON_CALL_STATE.CoinPack4) {
			StaticVariables.iTotalCoins += StaticVariables.iCoin_Shop4;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! " + StaticVariables.iCoin_Shop4 + " Coins added Successfully!");
		} else if (mSta == eBUTTON_CALL_STATE.CoinPack5) {
			StaticVariables.iTotalCoins += StaticVariables.iCoin_Shop5;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! " + StaticVariables.iCoin_Shop5 + " Coins added Successfully!");
		} else if (mSta == eBUTTON_CALL_STATE.UnlockAllLevels) {
			StaticVariables.iUnlockedLevels = StaticVariables.iTotalLevels;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! All Levels are unlocked Successfully!");
		} else if (mSta == eBUTTON_CALL_STATE.UnlockAllCharacter) {
			// CheckForButtonVisibility compares against this all-ones string to treat every car as
			// owned. An open CarSelectionHandler, if found, is refreshed so it shows the unlock.
			StaticVariables.strUnlockedCars = "1111111111";
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! All cars are unlocked Successfully!");
			if (FindObjectOfType<CarSelectionHandler> ()) {
				FindObjectOfType<CarSelectionHandler> ().SetSelectedCarDetails ();
			}
		} else if (mSta == eBUTTON_CALL_STATE.UnlockAllLevels_Character) {
			StaticVariables.strUnlockedCars = "1111111111";
		  	StaticVariables.iUnlockedLevels = StaticVariables.iTotalLevels;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! All Cars and Levels are unlocked Successfully!");
			if (FindObjectOfType<CarSelectionHandler> ()) {
				FindObjectOfType<CarSelectionHandler> ().SetSelectedCarDetails ();
			}
		}
		else if (mSta ==eBUTTON_CALL_STATE.RemoveAds) {
			PluginManager.Instance.ShowToast("No ads Purchase success");
			GameDataHandler.Instance.GameData.NoadsPurchased = true;
			CheckNoAdsButton();
		}

		CheckForButtonVisibility ();
		
	}
	#endregion

	#region BUTTON_VISIBILITY
	/// <summary>
	/// Hides purchase buttons for content already owned. Levels count as all unlocked once
	/// iUnlockedLevels reaches iTotalLevels, and cars once strUnlockedCars equals the all-ones
	/// string. Only when both hold are the unlock-all offers and the ads-free button hidden too.
	/// Nothing is shown again here.
	/// </summary>
	public void CheckForButtonVisibility() {
		bool _LevelAll = false;
		bool _CharAll = false;

		if (StaticVariables.iUnlockedLevels >= StaticVariables.iTotalLevels) {
			btn_UnlockLevel_LS.SetActive (false);
			btn_UnlockLevel_Store.SetActive (false);
			_LevelAll = true;
		}

		if (StaticVariables.strUnlockedCars == "1111111111") {
			btn_UpgradeAll_CS.SetActive (false);
			btn_UpgradeAll_Store.SetActive (false);
			_CharAll = true;
		}
		if (_LevelAll && _CharAll) {
			btn_UnlockAll.SetActive (false);
			menuunlockall.SetActive (false);
			adsfree.SetActive (false);
		} 

		// Level entries are refreshed only while Level Selection is the settled state; a call made
		// during a page transition, when the state is None, skips this.
		if (StaticVariables.mGameState == eGAMESTATE.LevelSelection) {
			CheckForLevelVisibiliy ();
		}
	}

	void CheckForLevelVisibiliy() {
		// Finds every active LSLevelDetails in the scene and lets each one update its own
		// visibility.
		LSLevelDetails[] _levels = FindObjectsOfType<LSLevelDetails> ();
		foreach (LSLevelDetails item in _levels) {
			item.Visibility ();
		}
	}
	#endregion

	#region VIEW_ANIMATION
	/// <summary>
	/// Show coroutines share one pattern: set the state to None, wait delayTime, prepare and
	/// activate the page, then start its entry animation, which sets the state to this page when
	/// done. Here the offers are rechecked and the level list is scrolled before the animation
	/// starts.
	/// </summary>
	IEnumerator ShowLevelSelectionPage(float delayTime = 0) {
		StaticVariables.mGameState = eGAMESTATE.None;
		yield return new WaitForSeconds (delayTime);
		CheckForButtonVisibility ();
		obj_LS.SetActive (true);
		SetVisibilityOfButton (true);
		SetLevelContentPos ();
		StartCoroutine (obj_LS.GetComponent<MenuPageAnimation> ().EntryAnimation (eGAMESTATE.LevelSelection));
	}

	IEnumerator CloseLevelSelectionPage() {
		// Close coroutines only start the exit animation, which deactivates the page after 0.25 s.
		// Their own 0.1 s wait does not hold up the caller, which starts the next Show coroutine
		// separately.
		StartCoroutine (obj_LS.GetComponent<MenuPageAnimation> ().ExitAnimation ());
		yield return new WaitForSeconds (0.1f);
	}

	IEnumerator ShowSettingsPage(float delayTime = 0) {
		StaticVariables.mGameState = eGAMESTATE.None;
		yield return new WaitForSeconds (delayTime);
		obj_Settings.SetActive (true);
		SetVisibilityOfButton (true);
		StartCoroutine (obj_Settings.GetComponent<MenuPageAnimation> ().EntryAnimation (eGAMESTATE.Settings));
	}

	IEnumerator CloseSettingsPage() {
		StartCoroutine (obj_Settings.GetComponent<MenuPageAnimation> ().ExitAnimation ());
		yield return new WaitForSeconds (0.1f);
	}

	IEnumerator ShowMenuPage(float delayTime = 0) {
		StaticVariables.mGameState = eGAMESTATE.None;
		yield return new WaitForSeconds (delayTime);
		// The ShowGPlus call pairs with the HideGPlus calls in CloseMenuPage and in Start, where
		// Start opens another page first.
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShowGPlus);
		obj_Menu.SetActive (true);
		StartCoroutine (obj_Menu.GetComponent<MenuPageAnimation> ().EntryAnimation(eGAMESTATE.Menu));

		// The watch-video button is switched on 0.75 s after the menu's entry animation starts.
		yield return new WaitForSeconds (0.75f);

		SetVisibilityOfButton (true);

	}

	IEnumerator CloseMenuPage() {
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.HideGPlus);
		StartCoroutine (obj_Menu.GetComponent<MenuPageAnimation> ().ExitAnimation());
		yield return new WaitForSeconds (0.1f);
	}

	IEnumerator ShowFreeCash(float delayTime = 0) {
		StaticVariables.mGameState = eGAMESTATE.None;
		yield return new WaitForSeconds (delayTime);
		obj_FreeCash.SetActive (true);

		StartCoroutine (obj_FreeCash.GetComponent<MenuPageAnimation> ().EntryAnimation (eGAMESTATE.FreeCash));
	}

	IEnumerator CloseFreeCash() {
		StartCoroutine (obj_FreeCash.GetComponent<MenuPageAnimation> ().ExitAnimation());
		yield return new WaitForSeconds (0.1f);
	}

	IEnumerator ShowStorePage(float delayTime = 0) {
		StaticVariables.mGameState = eGAMESTATE.None;
		yield return new WaitForSeconds (delayTime);
		CheckForButtonVisibility ();
		obj_Store.SetActive (true);
		SetVisibilityOfButton (true);
		StartCoroutine (obj_Store.GetComponent<MenuPageAnimation> ().EntryAnimation (eGAMESTATE.Store));
	}

	IEnumerator CloseStorePage() {
		StartCoroutine (obj_Store.GetComponent<MenuPageAnimation> ().ExitAnimation());
		yield return new WaitForSeconds (0.1f);
	}

	IEnumerator ShowShopPage(float delayTime = 0) {
		StaticVariables.mGameState = eGAMESTATE.None;
		yield return new WaitForSeconds (delayTime);
		obj_Shop.SetActive (true);
		// The Shop is the one page that hides the watch-video button and obj_StorePlus;
		// CloseShopPage shows obj_StorePlus again 0.1 s after it starts the exit.
		SetVisibilityOfButton (false);
		
		obj_StorePlus.SetActive (false);
		StartCoroutine (obj_Shop.GetComponent<MenuPageAnimation> ().EntryAnimation (eGAMESTATE.Shop));
	}

	IEnumerator CloseShopPage() {
		StartCoroutine (obj_Shop.GetComponent<MenuPageAnimation> ().ExitAnimation());
		yield return new WaitForSeconds (0.1f);
		obj_StorePlus.SetActive (true);
	}

	IEnumerator ShowCreditsPage(float delayTime = 0) {
		StaticVariables.mGameState = eGAMESTATE.None;
		yield return new WaitForSeconds (delayTime);
		obj_Credits.SetActive (true);
		SetVisibilityOfButton (true);
		StartCoroutine (obj_Credits.GetComponent<MenuPageAnimation> ().EntryAnimation (eGAMESTATE.Credits));
	}

	IEnumerator CloseCreditsPage() {
		StartCoroutine (obj_Credits.GetComponent<MenuPageAnimation> ().ExitAnimation ());
		yield return new WaitForSeconds (0.1f);
	}


	IEnumerator ShowCharacterSelection(float delayTime = 0) {
		StaticVariables.mGameState = eGAMESTATE.None;
		yield return new WaitForSeconds (delayTime);
		CheckForButtonVisibility ();
		obj_CS.SetActive (true);
		SetVisibilityOfButton (true);
		// The CarSelection state set at the end of this animation selects the car-selection case
		// in OnButtonClick.
		StartCoroutine (obj_CS.GetComponent<MenuPageAnimation> ().EntryAnimation (eGAMESTATE.CarSelection));
	}

	IEnumerator CloseCharacterSelection() {
		StartCoroutine (obj_CS.GetComponent<MenuPageAnimation> ().ExitAnimation());
		yield return new WaitForSeconds (0.1f);
	}
	#endregion
}
