using UnityEngine;

/// <summary>
/// Anything that shows a language-dependent text or sprite. texts holds the observer's text for
/// each language, in LanguageHandler's index order.
/// </summary>
public abstract class Observer : MonoBehaviour
{
    public string[] texts = new string[0];

    public abstract void OnLanguageChanged(string value);
}
