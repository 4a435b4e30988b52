/*
 * Animates a popup. Entry zeros the scale of every object in ScaleObjs, fades a CanvasGroup in if
 * one is assigned, then springs each object to full scale one after another and finally sets the
 * game state. Exit fades the group out and deactivates the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopUpAnimationHandler : MonoBehaviour
{
    public CanvasGroup obj_CenterFade;
    public GameObject[] ScaleObjs;
    public IEnumerator EntryAnimation(eGAMESTATE mState)
    {
        for (int i = 0; i < ScaleObjs.Length; i++)
        {
            ScaleObjs[i].transform.localScale = Vector3.zero;
        }
        if (obj_CenterFade)
        {
            iTween.ValueTo(obj_CenterFade.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "FadeCenterObject", "onupdatetarget", this.gameObject));
            // Waiting 0.4 s of the 0.5 s fade lets the first scale-up overlap the end of the fade.
            yield return new WaitForSeconds(0.4f);
        }
        for (int i = 0; i < ScaleObjs.Length; i++)
        {
            iTween.ScaleTo(ScaleObjs[i], iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.spring));
            // Each object adds a 0.15 s stagger, so with three objects the state is set 0.4 + 0.45
            // = 0.85 s after the start.
            yield return new WaitForSeconds(0.15f);
        }
        StaticVariables.mGameState = mState;
    }
    public void FadeCenterObject(float Val)
    {
        obj_CenterFade.alpha = Val;
    }
    public IEnumerator ExitAnimation()
    {
        if (obj_CenterFade)
        {
            iTween.ValueTo(obj_CenterFade.gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "FadeCenterObject", "onupdatetarget", this.gameObject));
        }
        yield return new WaitForSeconds(0.5f);
        this.gameObject.SetActive(false);
    }
}
