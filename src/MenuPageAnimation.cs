/*
 * Plays a page's entry sequence. It resets items to zero scale, fades the centre group in, scales
 * the title and bottom items up one after another, slides the top items to local y 6 and punches
 * the play button. Only at the end does it set StaticVariables.mGameState, which lets MenuHandler
 * act on button presses again.
 */
using UnityEngine;
using System.Collections;

public class MenuPageAnimation : MonoBehaviour {
	public GameObject[] BottomMoveObjs;
	public GameObject[] TopMoveObjs;
	public GameObject btn_Play;
	public GameObject Title;

	public CanvasGroup obj_CenterFade;

	public iTween.EaseType mType = iTween.EaseType.linear;
	
	public IEnumerator EntryAnimation (eGAMESTATE mState) {
		for (int k = 0; k < BottomMoveObjs.Length; k++) {
			BottomMoveObjs [k].transform.localScale = Vector3.zero;
		}
		
		if(Title) {
			Title.transform.localScale = Vector3.zero;
		}
		
		if (btn_Play) {
			btn_Play.SetActive(false);
		}

		if (obj_CenterFade) {
			iTween.ValueTo (obj_CenterFade.gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "FadeCenterObject", "onupdatetarget", this.gameObject));
		}
		
		if (Title) {
			iTween.ScaleTo (Title, iTween.Hash ("scale", Vector3.one, "time", 0.15f, "easetype", mType, "islocal", true, "delay", 0.5f));
			yield return new WaitForSeconds (0.1f);
		}
		
		for (int i = 0; i < BottomMoveObjs.Length; i++) {
			iTween.ScaleTo (BottomMoveObjs [i], iTween.Hash ("scale", Vector3.one, "time", 0.25f, "easetype", mType, "islocal", true, "delay", 0.5f));
			yield return new WaitForSeconds (0.12f);
		}
		
		for (int j = 0; j < TopMoveObjs.Length; j++) {
			iTween.MoveTo (TopMoveObjs [j], iTween.Hash ("y", 6, "time", 0.25f, "easetype", mType, "islocal", true, "delay", 0.5f));
		}
		// Example: a title, three bottom items and a play button take 0.1 + 3 × 0.12 + 0.5 + 0.35
		// = 1.31 s before the state is set.
		yield return new WaitForSeconds (0.5f);
		
		if (btn_Play) {
			btn_Play.SetActive(true);
			iTween.PunchScale(btn_Play,iTween.Hash("amount",Vector3.one * 0.25f,"time",0.35f,"islocal",true,"easetype",iTween.EaseType.spring));
			yield return new WaitForSeconds (0.35f);
		}
		
		StaticVariables.mGameState = mState;
	}
	
	public void FadeCenterObject(float Val) {
		obj_CenterFade.alpha = Val;
	}

	/// <summary>
	/// Deactivates the page after a 0.25 s wait.
	/// </summary>
	public IEnumerator ExitAnimation () {
		yield return new WaitForSeconds(0.25f);

		gameObject.SetActive (false);
	}
}
