/*
 * Each test starts from Host.Reset, cleared PlayerPrefs and the game's static fields set back to
 * their opening values, then boots and lets 2.5 seconds pass. The helpers drive play with text
 * commands and read results back from the engine log and from the active scene objects.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh through the example's scenes and drives it with the example's commands.
/// </summary>
static class Game
{
	public static void Start(Action before = null)
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		StaticVariables.mGameState = eGAMESTATE.GamePlay;
		StaticVariables.iSelectedLevel = 1;
		StaticVariables.b_isShowLevelSelection = StaticVariables.b_isShowCharacterSelection = false;
		StaticVariables._is3rdVehicleUnlocked = false;
		LanguageHandler.currentLanguageIndex = 0;
		Billing.paid = false;
		PlayGamesService.signedIn = false;
		PlayGamesService.achievements.Clear();
		AdNetwork.interstitialLoaded = false;
		AudioListener.volume = 1;
		// before runs after all the resets above and ahead of Scenes.Boot, so the values it sets
		// are in place when the first scene is built and are not overwritten by this method.
		if (before != null) before();
		Scenes.Boot();
		Do("wait 2.5");
	}

	public static void Do(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	public static void ToCarSelection(int level = 1) { Do("menu Play", "wait 2", "level " + level, "wait 2"); }

	/// <summary>Plays the level with the selected car, past the first-time instructions.</summary>
	public static void ToLevel(int level = 1)
	{
		ToCarSelection(level);
		Do("menu Play", "wait 2", "ui Ok");
	}

	/// <summary>
	/// Matches a substring of any line logged since the last Reset, so lines written earlier in the
	/// same test also count.
	/// </summary>
	public static bool Said(string text) { return Host.log.Any(l => l.Contains(text)); }
	public static int Count(string text) { return Host.log.Count(l => l.Contains(text)); }
	public static string Label(string name) { return UnityEngine.Object.FindObjectsOfType<Text>().First(t => t.name == name).text; }
	/// <summary>
	/// False for an object that is inactive, destroyed or kept as a prefab, because GameObject.Find
	/// skips all three and the implicit bool turns null into false.
	/// </summary>
	public static bool Shown(string name) { return GameObject.Find(name); }
	public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
}
