/*
 * Plays the level-complete panel as a coroutine. EntryAnimation unlocks the next level where that
 * applies, computes and credits the coin reward, and adds it to the saved running score. It then
 * animates the title, time, reward and bottom buttons in sequence and finally sets the game state
 * it was given. iTween calls FadeCenterObject, UpdateTimerVal and UpdateRewardsVal by name through
 * "onupdate", so those methods must keep their names and public signatures. Video2XRewards credits
 * the same reward a second time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteAnimation : MonoBehaviour
{
    public GameObject[] BottomMoveObjs;
    public GameObject btn_Play;
    public GameObject Title;
    public GameObject btn_Rewards;
    public CanvasGroup obj_CenterFade;

    public Text txt_TimeVal, txt_RewardsVal;

    private int rewards;

    public iTween.EaseType mType = iTween.EaseType.linear;

    public IEnumerator EntryAnimation(eGAMESTATE mState)
    {
        // The next level unlocks only when the level just won is the highest unlocked one and more
        // levels remain; replaying an earlier level unlocks nothing.
        if (StaticVariables.iUnlockedLevels == StaticVariables.iSelectedLevel && StaticVariables.iUnlockedLevels < StaticVariables.iTotalLevels)
        {
            StaticVariables.iUnlockedLevels += 1;
        }

        if (AchievementHandler.Instance)
            AchievementHandler.Instance.CheckForAchievements();

        for (int i = 0; i < BottomMoveObjs.Length; i++)
        {
            // Scaling to zero first lets the later ScaleTo calls grow each item into view.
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

        // For example, 120 seconds on level 4 with 50 extra gives 1000 - 600 = 400, plus 400, plus
        // 50 = 850 coins; at 250 seconds the time part becomes 0.
        rewards = 1000 - ((int)(GameTimerHandler.Instance.iLevelTime * 5));

        if (rewards <= 0)
        {
            rewards = 0;
        }
        rewards += 100 * StaticVariables.iSelectedLevel;
        rewards += UIHandler.Instance.iTotalExtraRewards;
        StaticVariables.iTotalCoins += rewards;

        // CC_Score builds up across levels, and the new total is what gets submitted.
        int score = rewards + PlayerPrefs.GetInt("CC_Score");
        PlayerPrefs.SetInt("CC_Score", score);
        ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitScore, score);

        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", GameTimerHandler.Instance.iLevelTime, "time", 0.5f, "easetype", iTween.EaseType.linear,
                     "onupdate", "UpdateTimerVal", "onupdatetarget", gameObject));
        // The waits only stagger the tweens; each count-up keeps running after the coroutine moves
        // on.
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

        // The level-complete ad call comes only after every panel item has animated in.
        ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelComplete);

        if (btn_Play)
        {
            btn_Play.SetActive(true);
            iTween.PunchScale(btn_Play, iTween.Hash("amount", Vector3.one * 0.25f, "time", 0.35f, "islocal", true, "easetype", iTween.EaseType.spring));
            yield return new WaitForSeconds(0.35f);
        }
        // The game state passed in is applied only after the whole sequence has finished.
        StaticVariables.mGameState = mState;
    }

    public void FadeCenterObject(float Val)
    {
        obj_CenterFade.alpha = Val;
    }

    public void UpdateTimerVal(float val)
    {
        // For example, 125.7 seconds shows as 2:05.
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

    /// <summary>
    /// Hiding the button makes the doubling a one-time action; the label counts up from rewards to
    /// twice that amount.
    /// </summary>
    public void Video2XRewards()
    {
        btn_Rewards.SetActive(false);
        StaticVariables.iTotalCoins += rewards;
        iTween.ValueTo(gameObject, iTween.Hash("from", rewards, "to", rewards * 2, "time", 1.0f, "easetype", iTween.EaseType.linear,
                  "onupdate", "UpdateRewardsVal", "onupdatetarget", gameObject));
    }
}
