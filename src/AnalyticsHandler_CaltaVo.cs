/*
 * Keeps one component, made on the first read of Instance: it creates a GameObject named after the
 * class, marks it to survive scene loads and adds the component. SetReachedPage passes the event
 * name and value straight to Device.LogEvent.
 */
using UnityEngine;

/// <summary>
/// Sends the game's events to the analytics service.
/// </summary>
public class AnalyticsHandler_CaltaVo : MonoBehaviour
{
    static AnalyticsHandler_CaltaVo mInstance = null;
    public static AnalyticsHandler_CaltaVo Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject();
                go.name = "AnalyticsHandler_CaltaVo";
                GameObject.DontDestroyOnLoad(go);
                mInstance = go.AddComponent<AnalyticsHandler_CaltaVo>();
            }

            return mInstance;
        }
    }

    public void SetReachedPage(string eventName, int value)
    {
        Device.LogEvent(eventName, value);
    }
}
