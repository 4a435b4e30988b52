/*
 * When the language changes, picks the UI Image's sprite from the array by the current language
 * index, so the array needs an entry for every index in use.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageObserver : Observer {

	public Image targetImg;
	public Sprite[] sourceSprites;
	public override void OnLanguageChanged(string val)
	{
		targetImg.sprite = sourceSprites[LanguageHandler.currentLanguageIndex];
	}
}
