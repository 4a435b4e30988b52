/*
 * Play-through checks of the levels. Each test restarts the game with Game.Start, sometimes
 * presetting unlocks or purchases, drives it into a level with menu, ui, hit, break and wait
 * commands, and then asserts on scene objects, static progress fields, on-screen labels and lines
 * in the log. Host and game state are static and shared, so the tests rely on running one at a
 * time and on each Start resetting that state.
 */
using System;
using System.Linq;
using Opsive.UltimateCharacterController.Utility;
using RCC;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests
{
	static CarController[] Cars() { return Object.FindObjectsOfType<CarController>(); }
	static RCC_AICarController AI() { return Game.Find<RCC_AICarController>(); }
	static float LevelTime() { return GameTimerHandler.Instance.iLevelTime; }

	[Fact]
	public void LevelStartSpawnsTheChosenCarAtItsLevelsStart()
	{
		Game.Start(() =>
		{
			StaticVariables.iUnlockedLevels = 4;
			StaticVariables.strUnlockedCars = "1100000000";
			StaticVariables.iSelectedCar = 2;
		});
		Game.ToCarSelection(4);
		Game.Do("menu Play", "wait 0.5");
		Assert.Equal("Theme1", Host.scene);
		Assert.True(Game.Shown("Level2"));
		Assert.False(Game.Shown("Level1"));
		GameObject car = GameObject.Find("Car2(Clone)");
		Assert.Equal(200f, car.transform.position.x);
		// The camera must follow the transform that carries CameraRotationScripts inside the
		// spawned car, not the car's root.
		Assert.Same(car.GetComponentInChildren<CameraRotationScripts>().transform, Game.Find<RCC_Camera>().playerCar);
		Assert.True(Game.Said("[sound] Theme1Music"));
		Assert.True(Game.Said("[ads] interstitial 0 loaded"));
		Game.Do("wait 1");
		Assert.Equal(25500f, Game.Find<CharacterJoint>().breakForce);
		Assert.Equal(eGAMESTATE.Instruction, StaticVariables.mGameState);
		Game.Do("ui Ok");
		Assert.Equal(eGAMESTATE.GamePlay, StaticVariables.mGameState);
		Assert.False(Game.Shown("Instruction"));
		// After Retry the level is reached with Play alone and the state is already GamePlay, so
		// the instruction screen that needed Ok is shown only the first time.
		Game.Do("ui Pause", "ui Retry", "wait 2.5", "menu Play", "wait 2");
		Assert.Equal(eGAMESTATE.GamePlay, StaticVariables.mGameState);
	}

	[Fact]
	public void TheAICarWaitsOnEarlyLevelsAndSpeedsUpToSeventyFiveLater()
	{
		Game.Start();
		Game.ToLevel(1);
		Game.Do("wait 20");
		Assert.Equal(0f, AI().maximumSpeed);
		Game.Start(() => StaticVariables.iUnlockedLevels = 3);
		Game.ToLevel(3);
		// Each Start resets every static, so the AI read here belongs to the fresh level 3 run,
		// not to the level 1 run above.
		Assert.Equal(17f, AI().maximumSpeed);
		Game.Do("wait 5.5");
		// A range rather than one value, since the speed after 5.5 s depends on how many 0.02 s
		// frames fall into the wait.
		Assert.InRange(AI().maximumSpeed, 20f, 21f);
		Game.Do("wait 200");
		Assert.Equal(75f, AI().maximumSpeed);
	}

	[Fact]
	public void ACoinAddsExtraRewardsShowsThemAndIsGone()
	{
		Game.Start();
		Game.ToLevel();
		Game.Do("hit Coin");
		int extra = UIHandler.Instance.iTotalExtraRewards;
		// Assert.InRange includes both bounds, so 50 and 149 are both accepted.
		Assert.InRange(extra, 50, 149);
		Assert.Equal("+" + extra, Game.Label("CoinToAdd"));
		Assert.True(Game.Shown("CoinParticle(Clone)"));
		// FindObjectsOfType skips inactive and destroyed objects, so the collected coin no longer
		// counts among the tagged colliders.
		Assert.Equal(3, Object.FindObjectsOfType<Collider>().Count(c => c.CompareTag("Coin")));
	}

	[Fact]
	public void FinishShowsTheCompleteScreenGrantsRewardsAndUnlocksTheNextLevel()
	{
		Game.Start(() => StaticVariables.iUnlockedLevels = 2);
		Game.Do("menu SignIn");
		Game.ToLevel(2);
		Game.Do("hit Coin", "wait 2", "hit EndPoint", "break", "wait 0.5");
		Assert.True(Game.Shown("Fireworks(Clone)"));
		Assert.All(Cars(), c => Assert.False(c.GetComponent<RCC_CarControllerV3>().canControl));
		Assert.All(Cars(), c => Assert.Equal(1f, c.GetComponent<Rigidbody>().drag));
		Game.Do("wait 5");
		Assert.Equal(eGAMESTATE.LevelComplete, StaticVariables.mGameState);
		// Time bonus of 5 coins per second taken from 1000, floored at 0, plus 200 and the coin
		// extras; at 40 s with 80 extra: 1000 − 200 + 200 + 80 = 1080.
		int rewards = Math.Max(0, 1000 - (int)(LevelTime() * 5)) + 200 + UIHandler.Instance.iTotalExtraRewards;
		Assert.Equal(rewards.ToString(), Game.Label("Rewards"));
		// The expected balance starts from 100 coins after PlayerPrefs.DeleteAll in Game.Start.
		Assert.Equal(100 + rewards, StaticVariables.iTotalCoins);
		Assert.Equal(3, StaticVariables.iUnlockedLevels);
		Assert.Equal(rewards, PlayGamesService.scores["YOUR_LEADERBOARD_ID"]);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_1", PlayGamesService.achievements);
		Assert.True(Game.Said("[ads] interstitial shown: LevelCompleted"));
		Assert.True(Game.Said("[dialog] Enjoying the game? Rate it!"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothingAndSlowPlayEarnsNoTimeBonus()
	{
		Game.Start(() => StaticVariables.iUnlockedLevels = 3);
		Game.ToLevel(1);
		Game.Do("wait 210", "hit EndPoint", "wait 6");
		Assert.Equal(3, StaticVariables.iUnlockedLevels);
		// After more than 210 s the bonus 1000 − 5 × 210 = −50 is floored at 0, so only the fixed
		// part, 100, is left on the label.
		Assert.Equal("100", Game.Label("Rewards"));
		// 210 s is 3:30, and the seconds played before the wait push it to 3:3x, so only the
		// prefix is checked.
		Assert.StartsWith("3:3", Game.Label("Time"));
	}

	[Fact]
	public void ChainBreakWithoutCheckpointFailsTheLevelAfterThreeSeconds()
	{
		Game.Start();
		Game.ToLevel();
		Game.Do("wait 2", "break");
		Assert.True(Game.Said("[sound] Blast"));
		Assert.All(Cars(), c => Assert.True(c.obj_FireEffects.activeSelf));
		Game.Do("wait 2.9");
		Assert.False(Game.Shown("LevelFail"));
		Game.Do("wait 4");
		Assert.Equal(eGAMESTATE.LevelFail, StaticVariables.mGameState);
		// Failing pays 5 coins per second taken from 500, floored at 0, plus 25; at 10 s: 500 − 50
		// + 25 = 475.
		int rewards = Math.Max(0, 500 - (int)(LevelTime() * 5)) + 25;
		Assert.Equal(rewards.ToString(), Game.Label("Rewards"));
		// The label shows minutes, a colon and two-digit seconds; a failed first level stays under
		// a minute, so minutes are 0.
		Assert.Equal("0:" + ((int)LevelTime()).ToString("00"), Game.Label("Time"));
		Assert.Equal(100 + rewards, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void ChainBreakAfterACheckpointOffersARevivingVideoThere()
	{
		Game.Start();
		Game.ToLevel();
		Game.Do("hit CheckPoint", "break", "wait 3.1");
		Assert.Equal(eGAMESTATE.RetriveLevel, StaticVariables.mGameState);
		// The waypoint is set by hand before Resume so the next asserts can show that reviving
		// keeps it.
		AI().currentWaypoint = 4;
		Game.Do("ui Resume", "wait 0.5");
		Assert.Equal(eGAMESTATE.GamePlay, StaticVariables.mGameState);
		Assert.Equal(2, Cars().Length);
		Vector3 resumed = Game.Find<RCC_Camera>().playerCar.position;
		// Compared as float arrays so that each coordinate of the revive point is checked exactly.
		Assert.Equal(new[] { 0f, 2.2f, 100f }, new[] { resumed.x, resumed.y, resumed.z });
		Assert.Equal(4, AI().currentWaypoint);
		// The second chain break after the checkpoint offers the video again; Cancel declines it
		// and the level fails.
		Game.Do("break", "wait 3.1", "ui Cancel", "wait 4");
		Assert.Equal(eGAMESTATE.LevelFail, StaticVariables.mGameState);
	}

	[Fact]
	public void InLevelButtonsPauseResumeAndLeave()
	{
		Game.Start();
		Game.ToLevel();
		Game.Do("ui Pause");
		Assert.All(Cars(), c => Assert.True(c.GetComponent<Rigidbody>().isKinematic));
		Assert.True(Game.Said("[ads] interstitial shown: PauseToHome"));
		Game.Do("ui Resume");
		Assert.All(Cars(), c => Assert.False(c.GetComponent<Rigidbody>().isKinematic));
		Game.Do("ui Pause", "ui Home", "wait 2.5");
		Assert.Equal(eGAMESTATE.Menu, StaticVariables.mGameState);
		Game.ToLevel();
		Game.Do("hit EndPoint", "wait 6", "ui Next", "wait 2");
		Assert.Equal("MenuScene", Host.scene);
		Assert.Equal(eGAMESTATE.LevelSelection, StaticVariables.mGameState);
	}

	[Fact]
	public void DoubleRewardsVideoDoublesTheRewardsOnce()
	{
		Game.Start();
		Game.ToLevel();
		Game.Do("hit EndPoint", "wait 6");
		int coins = StaticVariables.iTotalCoins, rewards = int.Parse(Game.Label("Rewards"));
		// The second 2X comes after the first has finished, and the balance below shows rewards
		// were added only once.
		Game.Do("ui 2X", "wait 1.5", "ui 2X");
		Assert.Equal(coins + rewards, StaticVariables.iTotalCoins);
		Assert.Equal((2 * rewards).ToString(), Game.Label("Rewards"));
		Assert.True(Game.Said("[toast] Congratulations! Rewards are doubled Successfully!"));
	}

	[Fact]
	public void UnlockAllFromResultScreensAsksBilling()
	{
		Game.Start();
		Game.ToLevel();
		// 7 s covers the 3 s before the fail screen with time to spare.
		Game.Do("break", "wait 7", "ui UnlockAll");
		Assert.True(Game.Said("[billing] unlock_everything: unpaid"));
		Assert.Equal(1, StaticVariables.iUnlockedLevels);
		Game.Start();
		Billing.paid = true;
		Game.ToLevel();
		Game.Do("hit EndPoint", "wait 6", "ui UnlockAll");
		// Unlock all opens 15 levels and all ten car slots, and then hides every unlockall button.
		Assert.Equal(15, StaticVariables.iUnlockedLevels);
		Assert.Equal("1111111111", StaticVariables.strUnlockedCars);
		Assert.All(UIHandler.Instance.unlockall, b => Assert.False(b.activeSelf));
	}

	[Fact]
	public void LevelTimerCountsOnlyWhilePlaying()
	{
		Game.Start();
		Game.ToCarSelection();
		Game.Do("menu Play", "wait 3");
		float before = LevelTime();
		// Of the 3 s waited, less than a second was counted, so the timer did not run for the
		// whole load and instruction time.
		Assert.InRange(before, 0.6f, 0.9f);
		Game.Do("ui Ok", "wait 2", "ui Pause", "wait 3", "ui Resume");
		// Only the 2 s between Ok and Pause count; the 3 s paused are excluded, and ±0.05 s allows
		// for 0.02 s frame rounding.
		Assert.InRange(LevelTime(), before + 1.95f, before + 2.05f);
		Game.Do("hit EndPoint", "wait 5");
		// Reaching EndPoint stops the timer, so 5 more seconds add nothing.
		Assert.InRange(LevelTime(), before + 1.95f, before + 2.05f);
	}

	[Fact]
	public void InterstitialsShowAtFailButNotOnceNoAdsWasBought()
	{
		Game.Start();
		Game.ToLevel();
		Game.Do("break", "wait 7");
		Assert.True(Game.Said("[ads] interstitial shown: LevelFailed"));
		// The purchase flag is set inside before, after the reset but ahead of boot, so it holds
		// for the whole second run.
		Game.Start(() => GameDataHandler.Instance.GameData.NoadsPurchased = true);
		Game.ToLevel();
		Game.Do("ui Pause", "ui Resume", "hit EndPoint", "wait 6");
		// Start cleared the log, so the interstitial lines from the first run above cannot match
		// here.
		Assert.False(Game.Said("interstitial shown"));
	}
}
