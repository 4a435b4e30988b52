/*
 * Plays a popup's entry and exit tweens with iTween. Entry fades a CanvasGroup in and slides a
 * center panel from its scene position to local y 0, then spreads two side pieces outward while
 * stretching another object's x scale to 1. Exit runs those steps in reverse and then deactivates
 * the popup. Entry writes the new game state only after its last tween has had time to finish, so
 * buttons gated on that state stay inactive while it plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopUpAnimation : MonoBehaviour
{
    public GameObject obj_FadeObj, obj_MoveCenterObject, obj_Eagle_Left, obj_Eagle_Right, obj_ScalingObj;
    private float yPosStart;
    public float xEagleMovePos = 230;
    // Use this for initialization
    void Awake()
    {
        // Remembers the panel's local y as placed in the scene, so OnExitAnimation can slide it
        // back there after entry has moved it to 0.
        yPosStart = obj_MoveCenterObject.transform.localPosition.y;
    }
    public IEnumerator OnEntryAnimation(eGAMESTATE mState, float delayTime = 0)
    {
        obj_FadeObj.GetComponent<CanvasGroup>().alpha = 0;
        yield return new WaitForSeconds(delayTime);
        iTween.ValueTo(obj_FadeObj, iTween.Hash("from", 0f, "to", 1f, "time", 0.15f, "easetype", iTween.EaseType.easeOutSine, "onupdate", "OnValueChangeFillAmount", "onupdatetarget", this.gameObject));
        iTween.MoveTo(obj_MoveCenterObject, iTween.Hash("y", 0, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        // The 0.55 s wait covers the 0.5 s slide, so the side pieces start moving only once the
        // panel has settled.
        yield return new WaitForSeconds(.55f);
        iTween.MoveTo(obj_Eagle_Left, iTween.Hash("x", -xEagleMovePos, "time", 0.1f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        iTween.MoveTo(obj_Eagle_Right, iTween.Hash("x", xEagleMovePos, "time", 0.1f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        iTween.ScaleTo(obj_ScalingObj, iTween.Hash("x", 1, "time", 0.1f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        yield return new WaitForSeconds(.15f);
        StaticVariables.mGameState = mState;
    }
    public void OnValueChangeFillAmount(float val)
    {
        obj_FadeObj.GetComponent<CanvasGroup>().alpha = val;
    }
    public IEnumerator OnExitAnimation(float delayTime = 0)
    {
        yield return new WaitForSeconds(delayTime);
        iTween.MoveTo(obj_Eagle_Left, iTween.Hash("x", 0, "time", 0.15f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
        iTween.MoveTo(obj_Eagle_Right, iTween.Hash("x", 0, "time", 0.15f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
        iTween.ScaleTo(obj_ScalingObj, iTween.Hash("x", 0, "time", 0.15f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(obj_MoveCenterObject, iTween.Hash("y", yPosStart, "time", 0.4f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
        yield return new WaitForSeconds(0.4f);
        iTween.ValueTo(obj_FadeObj, iTween.Hash("from", 1f, "to", 0f, "time", 0.15f, "easetype", iTween.EaseType.easeInSine, "onupdate", "OnValueChangeFillAmount", "onupdatetarget", this.gameObject));
        yield return new WaitForSeconds(0.15f);
        // With no delay, exit takes 0.2 + 0.4 + 0.15 = 0.75 s before the popup is switched off;
        // any delayTime is added on top of that.
        this.gameObject.SetActive(false);
    }
}
