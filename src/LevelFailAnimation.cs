/*
 * Plays the level-failed panel as a coroutine, in the same order as the level-complete panel. It
 * computes and credits a smaller coin reward, counts up the time and reward labels, scales in the
 * bottom buttons, then makes the level-failed ad call and finally sets the given game state. It
 * does not unlock a level or touch the saved score. iTween drives the label and fade methods by
 * name through "onupdate".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelFailAnimation : MonoBehaviour
{
    public GameObject[] BottomMoveObjs;
    public GameObject btn_Play;
    public GameObject Title;
    public CanvasGroup obj_CenterFade;

    public Text txt_TimeVal, txt_RewardsVal;

    private int rewards;

    public iTween.EaseType mType = iTween.EaseType.linear;

    public IEnumerator EntryAnimation(eGAMESTATE mState)
    {
        // Scaling to zero first lets the staggered ScaleTo calls grow each button into view.
        for (int i = 0; i < BottomMoveObjs.Length; i++)
        {
            BottomMoveObjs[i].transform.localScale = Vector3.zero;
        }
        if (Title)
        {
            Title.transform.localScale = Vector3.zero;
        }
        if (btn_Play)
        {
            btn_Play.SetActive(false);
        }

        UpdateTimerVal(0);
        UpdateRewardsVal(0);

        if (obj_CenterFade)
        {
            iTween.ValueTo(obj_CenterFade.gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 0.5f, "easetype", iTween.EaseType.linear,
                   "onupdate", "FadeCenterObject", "onupdatetarget", gameObject));
        }
        if (Title)
        {
            iTween.ScaleTo(Title, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easetype", mType, "islocal", true, "delay", 0.5f));
            yield return new WaitForSeconds(0.1f);
        }

        // For example, 60 seconds on level 3 gives 500 - 300 = 200, plus 75 = 275 coins; at 120
        // seconds the time part becomes 0, leaving 75.
        rewards = 500 - ((int)(GameTimerHandler.Instance.iLevelTime * 5));
        if (rewards <= 0)
        {
            rewards = 0;
        }
        rewards += 25 * StaticVariables.iSelectedLevel;
        StaticVariables.iTotalCoins += rewards;

        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", GameTimerHandler.Instance.iLevelTime, "time", 0.5f, "easetype", iTween.EaseType.linear,
                     "onupdate", "UpdateTimerVal", "onupdatetarget", gameObject));
        // Each wait only staggers the next tween; the count-ups keep running in the background.
        yield return new WaitForSeconds(0.35f);

        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", rewards, "time", 1.0f, "easetype", iTween.EaseType.linear,
                  "onupdate", "UpdateRewardsVal", "onupdatetarget", gameObject));
        yield return new WaitForSeconds(0.35f);

        for (int j = 0; j < BottomMoveObjs.Length; j++)
        {
            iTween.ScaleTo(BottomMoveObjs[j], iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", mType, "islocal", true, "delay", 0.5f));
            yield return new WaitForSeconds(0.12f);
        }
        yield return new WaitForSeconds(0.5f);

        // The level-failed ad call comes after every panel item is visible.
        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelFailed);

        if (btn_Play)
        {
            btn_Play.SetActive(true);
            iTween.PunchScale(btn_Play, iTween.Hash("amount", Vector3.one * 0.25f, "time", 0.35f, "islocal", true, "easetype", iTween.EaseType.spring));
            yield return new WaitForSeconds(0.35f);
        }
        // The game state changes only after the play button has finished its punch.
        StaticVariables.mGameState = mState;
    }

    public void FadeCenterObject(float Val)
    {
        obj_CenterFade.alpha = Val;
    }

    public void UpdateTimerVal(float val)
    {
        // For example, 75 seconds shows as 1:15.
        int seconds = Mathf.FloorToInt(val % 60);
        int minutes = Mathf.FloorToInt(val / 60);
        // update the label value
        txt_TimeVal.text = string.Empty + minutes + ":" + seconds.ToString("00");
    }

    public void UpdateRewardsVal(int val)
    {
        txt_RewardsVal.text = string.Empty + val;
    }

    public IEnumerator ExitAnimation()
    {
        yield return new WaitForSeconds(0.25f);
        gameObject.SetActive(false);
    }

    public void Video2XRewards()
    {

    }
}
