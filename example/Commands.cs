// The player's input as typed commands: each gives what the scene's buttons, touches and physics
// would give. "wait" runs frames and returns what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Commands
{
	static readonly HashSet<Collider> passed = new HashSet<Collider>();

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
		switch (words[0])
		{
			case "menu": if (Present(MenuHandler.Instance, "menu") && Pressable(arg)) MenuHandler.Instance.OnButtonClick(arg); break;
			case "car": if (Present(CarSelectionHandler.instance, "car selection") && Pressable(arg)) CarSelectionHandler.instance.OnButtonClick(arg); break;
			case "ui": if (Present(UIHandler.Instance, "level") && Pressable(arg)) UIHandler.Instance.OnButtonClick(arg); break;
			case "level": PressTile(arg); break;
			case "tap":
				GameObject model = GameObject.Find(arg);
				if (!Present(model, arg)) break;
				Host.Tap(model.transform);
				Host.Frame();
				break;
			case "hit": Hit(arg); break;
			case "break":
				JointBrokenScript link = Object.FindObjectOfType<JointBrokenScript>();
				if (Present(link, "chain")) Host.Send(link.gameObject, "OnJointBreak", 30000f);
				break;
			case "wait":
				Host.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				Host.Print(Screen());
				break;
			default: Host.Print("unknown command: " + line); break;
		}
	}

	/// <summary>Pointer-down on the tile's Unlocked button, then its click; a locked tile has no button.</summary>
	static void PressTile(string number)
	{
		GameObject tile = GameObject.Find("Lvl" + number);
		if (!Present(tile, "Lvl" + number)) return;
		GameObject button = tile.GetComponent<LSLevelDetails>().obj_Unlocked;
		if (!button.activeInHierarchy)
		{
			Host.Print("Lvl" + number + " is locked");
			return;
		}
		button.GetComponent<ButtonClickAnimation>().OnPointerDown(new PointerEventData());
		MenuHandler.Instance.OnButtonClick("Lvls");
	}

	/// <summary>The player's car enters the level's next active collider with that tag.</summary>
	static void Hit(string tag)
	{
		CarController car = Object.FindObjectsOfType<CarController>().FirstOrDefault(c => !c.isAICar);
		Collider next = Object.FindObjectsOfType<Collider>().FirstOrDefault(c => c.CompareTag(tag) && c.enabled && !passed.Contains(c));
		if (!Present(car, "player car") || !Present(next, tag)) return;
		passed.Add(next);
		Host.Send(car.gameObject, "OnTriggerEnter", next);
	}

	/// <summary>A button the scene does not hold, or holds but does not show, can't be pressed.</summary>
	static bool Pressable(string name)
	{
		Transform[] buttons = Object.FindObjectsOfType<Transform>(true).Where(t => t.name == name).ToArray();
		if (buttons.Any(t => t.gameObject.activeInHierarchy)) return true;
		Host.Print(buttons.Length == 0 ? "no " + name + " button here" : "the " + name + " button is not shown");
		return false;
	}

	static bool Present(Object thing, string what)
	{
		if (!thing) Host.Print("no " + what + " here");
		return thing;
	}

	/// <summary>The scene, the game state, the coins and each active label.</summary>
	public static string Screen()
	{
		return "== " + Host.scene + " | " + StaticVariables.mGameState + " | coins " + StaticVariables.iTotalCoins
			+ string.Concat(Object.FindObjectsOfType<Text>().Where(t => t.enabled).Select(t => "\n   " + t.name + ": " + t.text));
	}
}
