/*
 * When the language changes, picks the SpriteRenderer's sprite from the array by the current
 * language index, so the array needs an entry for every index in use.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteeObserver : Observer {
	
	public SpriteRenderer targetImg;
	public Sprite[] sourceSprites;
	public override void OnLanguageChanged(string val)
	{
		targetImg.sprite = sourceSprites[LanguageHandler.currentLanguageIndex];
	}
}
