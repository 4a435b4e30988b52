/*
 * Exercises the menu, level selection, car selection, shop, store and language observers from
 * start-up, each test in its own fresh run begun by Game.Start. Tests drive the game only through
 * Game.Do command strings such as "menu X", "car X", "level N", "tap X" and "wait S". They then
 * read the shared StaticVariables state, visible labels and objects, and the messages logged
 * through Game.Said and Game.Count. Billing.paid decides whether a purchase succeeds, and
 * purchases fail until a test sets it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests
{
	/// <summary>
	/// Car numbers are 1-based, so car n reads character n-1 of the unlock string, and '1' means
	/// unlocked. For example, car 3 in "1110000000" reads index 2, which is '1'.
	/// </summary>
	static bool Unlocked(int car) { return StaticVariables.strUnlockedCars[car - 1] == '1'; }

	[Fact]
	public void StartOpensTheMenuPageWithMusicLabelsAndTheMenuAdCall()
	{
		Game.Start();
		Assert.True(Game.Said("[sound] MenuMusic"));
		Assert.Equal(eGAMESTATE.Menu, StaticVariables.mGameState);
		Assert.Equal("Sound On", MenuHandler.Instance._SoundTxt.text);
		// Play starts with 100 coins, and the later coin totals build on that balance.
		Assert.Equal("100", Game.Label("Coins"));
		Assert.Equal("Sign In", Game.Label("SignInLabel"));
		Assert.True(Game.Said("::Menu"));
	}

	[Fact]
	public void PagesChangeOnlyWhenNotAnimatingAndTheShopReturnsToItsOpener()
	{
		Game.Start();
		// Back arrives 0.5 s after Settings opens, while the page is still changing, so it is
		// ignored and Settings stays open.
		Game.Do("menu Settings", "wait 0.5", "menu Back", "wait 2");
		Assert.Equal(eGAMESTATE.Settings, StaticVariables.mGameState);
		Assert.False(Game.Shown("MenuPage"));
		// The shop remembers the page that opened it, so Back from the shop returns to Settings
		// here and to Credits below.
		Game.Do("menu Shop", "wait 2", "menu Back", "wait 2");
		Assert.Equal(eGAMESTATE.Settings, StaticVariables.mGameState);
		Game.Do("menu Credits", "wait 2", "menu Shop", "wait 2", "menu Back", "wait 2");
		Assert.Equal(eGAMESTATE.Credits, StaticVariables.mGameState);
		Assert.True(Game.Shown("Free500"));
		Game.Do("menu Back", "wait 2", "menu Back", "wait 2.5", "menu Store", "wait 2");
		Assert.Equal(eGAMESTATE.Store, StaticVariables.mGameState);
		Game.Do("menu Back", "wait 2.5");
		Game.ToCarSelection();
		Game.Do("menu FreeCash", "wait 2");
		Assert.Equal(eGAMESTATE.FreeCash, StaticVariables.mGameState);
		// After Close and a 0.2 s wait, a Next press leaves the selected car at 1, and car
		// selection stays shown.
		Game.Do("menu Close", "wait 0.2", "car Next", "wait 2");
		Assert.Equal(1, StaticVariables.iSelectedCar);
		Assert.Equal(eGAMESTATE.CarSelection, StaticVariables.mGameState);
		Assert.True(Game.Shown("CarSelection"));
	}

	[Fact]
	public void SoundMutesFromSettingsAndPauseAndIsRemembered()
	{
		Game.Start();
		// Muting sets AudioListener.volume to 0, and the level below still starts at 0, so the
		// setting survives the scene change.
		Game.Do("menu Settings", "wait 2", "menu Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("Sound Off", Game.Label("SoundLabel"));
		Game.Do("menu Back", "wait 2.5");
		Game.ToLevel();
		Assert.Equal(0, AudioListener.volume);
		// The pause menu's sound button switches the volume back to 1.
		Game.Do("ui Pause", "ui Sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("Sound On", Game.Label("SoundLabel"));
	}

	[Fact]
	public void LevelTilesFollowTheUnlockedLevelsAndOnlyUnlockedOnesOpenCarSelection()
	{
		Game.Start(() => StaticVariables.iUnlockedLevels = 7);
		Game.Do("menu Play", "wait 2");
		foreach (LSLevelDetails tile in Object.FindObjectsOfType<LSLevelDetails>())
		{
			// Only tiles numbered up to iUnlockedLevels show the unlocked object, and the rest
			// keep their Image enabled.
			Assert.Equal(tile.levelNo <= 7, tile.obj_Unlocked.activeSelf);
			Assert.Equal(tile.levelNo > 7, tile.GetComponent<Image>().enabled);
		}
		Assert.Equal(170f, MenuHandler.Instance.obj_LevelContent.localPosition.y);
		// One LevelReached event is expected for each of the seven unlocked levels.
		Assert.Equal(7, Game.Count("[analytics] LevelReached_No"));
		// Level 8 is locked, so the tap leaves level selection open, while level 7 opens car
		// selection.
		Game.Do("level 8", "wait 2");
		Assert.Equal(eGAMESTATE.LevelSelection, StaticVariables.mGameState);
		Game.Do("level 7", "wait 2");
		Assert.Equal(7, StaticVariables.iSelectedLevel);
		Assert.Equal(eGAMESTATE.CarSelection, StaticVariables.mGameState);
	}

	[Fact]
	public void CarBrowsingWalksCarsOneToTenAndShowsLockedCarsOffers()
	{
		Game.Start();
		Game.ToCarSelection();
		// Prev on car 1 does nothing because car 1 is the first car, and its Prev button is
		// hidden.
		Game.Do("car Prev");
		Assert.Equal(1, StaticVariables.iSelectedCar);
		Assert.False(Game.Shown("Prev"));
		Assert.False(Game.Shown("Lock"));
		Game.Do("car Next");
		Assert.Equal("Blaze", Game.Label("CarName"));
		// The precision argument compares the fill amount rounded to 3 decimals.
		Assert.Equal(0.325f, Game.Find<CarSelectionHandler>()._SpeedBar.fillAmount, 3);
		Assert.True(Game.Shown("Lock"));
		Assert.Equal("2000", Game.Label("BuyCost"));
		Assert.Equal("Watch 3 Videos", Game.Label("VideoCost"));
		// Nine more Next presses go from car 2 to car 10, the last car, so Next hides and Prev
		// shows.
		for (int i = 0; i < 9; i++) Game.Do("car Next");
		Assert.Equal(10, StaticVariables.iSelectedCar);
		Assert.Equal("Dragon", Game.Label("CarName"));
		Assert.False(Game.Shown("Next"));
		Assert.True(Game.Shown("Prev"));
	}

	[Fact]
	public void BuyingACarTakesItsCostOnlyWhenAffordable()
	{
		Game.Start(() => StaticVariables.iTotalCoins = 2500);
		Game.ToCarSelection();
		Game.Do("car Next", "car Buy");
		// Car 2 costs 2000 (see BuyCost), so 2500 - 2000 leaves 500.
		Assert.Equal(500, StaticVariables.iTotalCoins);
		Assert.True(Unlocked(2));
		Assert.True(Game.Said("[toast] Congratulations! New Car have Unlocked..!"));
		Assert.False(Game.Shown("Lock"));
		// With only 500 coins, buying car 4 takes nothing and opens the shop instead.
		Game.Do("car Next", "car Next", "car Buy", "wait 2");
		Assert.Equal(500, StaticVariables.iTotalCoins);
		Assert.False(Unlocked(4));
		Assert.Equal(eGAMESTATE.Shop, StaticVariables.mGameState);
	}

	[Fact]
	public void EachWatchedVideoCountsForTheCarUntilItUnlocks()
	{
		Game.Start();
		Game.ToCarSelection();
		// Car 2 needs three videos, and after two of them the label shows one remaining.
		Game.Do("car Next", "car VideoUnlock", "car VideoUnlock");
		Assert.False(Unlocked(2));
		Assert.Equal("Watch 1 Videos", Game.Label("VideoCost"));
		Game.Do("car VideoUnlock");
		Assert.True(Unlocked(2));
		Assert.Equal(3, Game.Count("[ads] rewarded video watched"));
	}

	[Fact]
	public void ThirdCarPanelCountsDownSharesAndBuysOnlyWhenPaid()
	{
		Game.Start();
		Game.ToCarSelection();
		Game.Do("car Next", "car Next", "wait 0.1");
		// The third-car panel counts down from 24 hours, so a moment after it opens the timer
		// reads 23:59.
		Assert.StartsWith("23:59:", Game.Label("ThirdCarTimer"));
		Assert.Equal("$0.99", Game.Label("ThirdCarPrice"));
		Game.Do("car thirdcarunlock");
		Assert.False(Unlocked(3));
		Assert.True(Game.Said("[toast] Purchase failed!"));
		// Marking car 3 unlocked before sharing checks that the lock overlay clears after a share.
		StaticVariables.strUnlockedCars = "1110000000";
		Game.Do("car ShareToUnlock");
		Assert.True(Game.Said("[share FACEBOOK]"));
		Assert.False(Game.Shown("Lock"));
		StaticVariables.strUnlockedCars = "1100000000";
		// Car 3 is locked again, and stepping away and back re-shows its panel before the paid
		// purchase.
		Game.Do("car Prev", "car Next");
		Billing.paid = true;
		Game.Do("car thirdcarunlock");
		Assert.True(Unlocked(3));
	}

	[Fact]
	public void ThirdCarUnlocksOnceADayHasPassed()
	{
		Game.Start(() =>
		{
			// A timer stored 25 hours ago is more than a day old, so entering car selection
			// unlocks car 3 by itself. Car 5 is still locked even though it is the selected car.
			PlayerPrefs.SetString("Timer3rdVehicle", DateTime.Now.AddHours(-25).ToString());
			StaticVariables.iSelectedCar = 5;
		});
		Game.ToCarSelection();
		Assert.True(Unlocked(3));
		Assert.False(Unlocked(5));
		Assert.True(StaticVariables._is3rdVehicleUnlocked);
	}

	[Fact]
	public void TappingACarModelPlaysOrOpensTheShopWhenLocked()
	{
		Game.Start(() => StaticVariables.iSelectedCar = 2);
		Game.ToCarSelection();
		// Tapping the model of locked car 2 opens the shop, while tapping unlocked car 1 loads its
		// scene.
		Game.Do("tap Car2_Chained3", "wait 2");
		Assert.Equal(eGAMESTATE.Shop, StaticVariables.mGameState);
		Game.Do("menu Back", "wait 2", "car Prev", "tap Car1_Chained", "wait 0.5");
		Assert.Equal("Theme1", Host.scene);
	}

	[Fact]
	public void PlayLoadsTheBiomeSceneThroughTheLoadingScene()
	{
		Game.Start(() => StaticVariables.iUnlockedLevels = 2);
		Game.ToCarSelection(2);
		// The loading scene comes before the biome scene, and each wait steps one stage further.
		Game.Do("menu Play", "wait 0.02");
		Assert.Equal("LoadingScene", Host.scene);
		Game.Do("wait 0.02");
		Assert.Equal("Theme2", Host.scene);
		Game.Do("wait 0.02");
		Assert.True(Game.Shown("Level1"));
	}

	[Fact]
	public void PurchasesGrantNothingUnpaidAndTheirProductWhenPaid()
	{
		Game.Start();
		Game.Do("menu Shop", "wait 2");
		Assert.Equal("5000", Game.Label("Coin1"));
		Assert.Equal("1000", Game.Label("VideoCoins"));
		Game.Do("menu Buy1");
		Assert.Equal(100, StaticVariables.iTotalCoins);
		Assert.True(Game.Said("[toast] Purchase failed!"));
		Billing.paid = true;
		Game.Do("menu Buy1", "menu Buy5");
		// Buy1 adds 5000, matching the Coin1 label, and Buy5 adds 110500, on top of the starting
		// 100.
		Assert.Equal(100 + 5000 + 110500, StaticVariables.iTotalCoins);
		Assert.False(GameDataHandler.Instance.GameData.NoadsPurchased);
		Game.Do("menu Back", "wait 2.5", "menu RemoveAds");
		Assert.True(GameDataHandler.Instance.GameData.NoadsPurchased);
		Assert.False(MenuHandler.Instance.adsfree.activeSelf);
		Game.Do("menu Store", "wait 2", "menu UpgradeAll");
		// UpgradeAll sets all ten car flags, and UnlockLevels raises the unlocked levels to 15.
		Assert.Equal("1111111111", StaticVariables.strUnlockedCars);
		Assert.False(Game.Shown("UpgradeAll"));
		Game.Do("menu UnlockLevels");
		Assert.Equal(15, StaticVariables.iUnlockedLevels);
		Assert.False(Game.Shown("UnlockAll"));
	}

	[Fact]
	public void FreeCoinVideosAddTheirCoins()
	{
		Game.Start();
		Game.Do("menu Free500");
		// Each free video adds its coins in turn: 100 + 500 = 600, then +1000 = 1600, then +1000 =
		// 2600.
		Assert.Equal(600, StaticVariables.iTotalCoins);
		Game.Do("menu Shop", "wait 2", "menu WatchVideo");
		Assert.Equal(1600, StaticVariables.iTotalCoins);
		Game.Do("menu Back", "wait 2.5");
		Game.ToCarSelection();
		Game.Do("menu FreeCash", "wait 2", "menu Video");
		Assert.Equal(2600, StaticVariables.iTotalCoins);
		Assert.True(Game.Said("[toast] Congratulations you got 1000 Coins.."));
	}

	[Fact]
	public void SocialButtonsMakeTheirCallAndStayHidden()
	{
		Game.Start();
		Game.ToCarSelection();
		Game.Do("menu FreeCash", "wait 2", "menu FB", "menu YouTube");
		Assert.True(Game.Said("::FreeCash_FB"));
		Assert.False(Game.Shown("FB"));
		// Reloading the menu scene shows that the YouTube button stays hidden while the Tweet
		// button is shown.
		Host.Load("MenuScene");
		Game.Do("wait 0.02");
		Assert.False(MenuHandler.Instance.obj_BtnYoutube.activeSelf);
		Assert.True(MenuHandler.Instance.obj_BtnTweet.activeSelf);
	}

	[Fact]
	public void PlayGamesSignsInAndOutAndGetsAchievements()
	{
		Game.Start(() => StaticVariables.iUnlockedLevels = 6);
		Game.Do("menu SignIn");
		Assert.Equal("Sign Out", Game.Label("SignInLabel"));
		Game.Do("menu LB", "menu Ach", "menu SignIn");
		Assert.True(Game.Said("[play games] leaderboard"));
		Assert.True(Game.Said("[play games] achievements"));
		Assert.Equal("Sign In", Game.Label("SignInLabel"));
		Game.Do("menu SignIn");
		Game.ToCarSelection();
		// With six levels unlocked, entering car selection reports exactly these two achievements,
		// in this order.
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_1", "YOUR_ACHIEVEMENT_ID_2" }, PlayGamesService.achievements);
	}

	[Fact]
	public void MoreGamesAndRateOpenTheirPages()
	{
		Game.Start();
		Game.Do("menu MG", "menu Rate", "menu Play", "wait 2", "menu MG");
		// More Games opens a market search both from the menu and from level selection, while Rate
		// opens a details page.
		Assert.Equal(2, Game.Count("[browser] market://search"));
		Assert.True(Game.Said("[browser] market://details"));
	}

	[Fact]
	public void ObserversGetTheCurrentLanguagesTextOrSprite()
	{
		// Language index 1 gives the texts and the _es sprites asserted below.
		Game.Start(() => LanguageHandler.currentLanguageIndex = 1);
		Assert.Equal("JUGAR", Game.Label("PlayLabel"));
		Assert.Equal("Carrera de remolque", Game.Find<TextMesh>().text);
		// Passing true to FindObjectsOfType includes inactive objects in the search.
		Assert.Equal("flag_es", Object.FindObjectsOfType<ImageObserver>(true)[0].targetImg.sprite.name);
		Assert.Equal("badge_es", Game.Find<SpriteRenderer>().sprite.name);
	}
}
