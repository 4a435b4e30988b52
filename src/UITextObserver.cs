/*
 * Writes the localized string it is given into a UI Text when the language changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextObserver : Observer
{
	public Text textHolder;
	
	public override void OnLanguageChanged(string value)
	{
		textHolder.text = value;
	}
}
