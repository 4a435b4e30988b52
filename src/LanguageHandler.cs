using UnityEngine;

/// <summary>
/// When its scene starts, gives every Observer, shown or not, its text for the current language.
/// </summary>
public class LanguageHandler : MonoBehaviour
{
    public static int currentLanguageIndex = 0;

    void Start()
    {
        foreach (Observer item in FindObjectsOfType<Observer>(true))
        {
            item.OnLanguageChanged(currentLanguageIndex < item.texts.Length ? item.texts[currentLanguageIndex] : string.Empty);
        }
    }
}
