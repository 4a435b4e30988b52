/*
 * Gives a UI element a short shrink-and-bounce when pressed. For a level-select button named
 * "Unlocked" whose parent has LSLevelDetails, it first records that level as the selected level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonClickAnimation : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    CanvasGroup _BtnCanvasGroup;

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }


    void Start()
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The level is stored on press rather than on release, so it is already set when the
        // button's click handler runs.
        if (gameObject.name == "Unlocked" && transform.parent.GetComponent<LSLevelDetails>())
        {
            StaticVariables.iSelectedLevel = transform.parent.GetComponent<LSLevelDetails>().levelNo;
        }

        // Removing every running iTween in reverse order and then resetting the scale to one stops
        // fast repeated taps from stacking tweens or starting from an already shrunk size.
        if (GetComponent<iTween>() == true)
        {
            iTween[] tweenComponent = GetComponents<iTween>();
            for (int i = tweenComponent.Length - 1; i >= 0; i--)
            {
                Destroy(tweenComponent[i]);
            }
        }


        transform.localScale = Vector3.one;
        // The two tweens chain through their delays: the element shrinks to 0.9 over 0.1 s, then
        // at 0.1 s it returns to full size with an overshooting ease.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 0.9f, "time", 0.1f, "delay", 0f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.1f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBack));
    }

    public void OnPointerUp(PointerEventData eventData)
    {

    }
}
