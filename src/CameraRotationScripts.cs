/*
 * Moves the camera rig when a level ends. On failure it does a slow ten-second pull and turn, and
 * the fail sound plays two seconds later; on success it does a three-second rise and pull-back,
 * and the complete sound plays at once.
 */
using UnityEngine;

public class CameraRotationScripts : MonoBehaviour
{
    public void OnLevelFailed()
    {
        iTween.MoveTo(gameObject, iTween.Hash("z", 4, "islocal", true, "time", 10f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("y", -175, "islocal", true, "time", 10f, "easetype", iTween.EaseType.linear));

        // Invoke finds SoundCheck by its name string, so renaming that method silently stops the
        // fail sound.
        Invoke("SoundCheck", 2);

        
    }

    void SoundCheck()
    {
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.LevelFail);
        }
    }

    public void OnLevelComplete()
    {

        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.LevelComplete);
        }

        iTween.MoveTo(gameObject, iTween.Hash("z", -8, "y", 4f, "islocal", true, "time", 3f, "easetype", iTween.EaseType.linear));
        
    }
}
