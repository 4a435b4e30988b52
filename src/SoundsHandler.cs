/*
 * Keeps an audio manager that survives scene loads and is reachable through a static Instance. It
 * has one AudioSource for looping background tracks and one for effects. A background change
 * starts the new clip silent and ramps its volume with an iTween value tween that calls
 * updateVolumeItween by name. Effects are picked from an enum and played with PlayOneShot, so
 * overlapping effects do not cut each other off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundsHandler : MonoBehaviour
{
    public static SoundsHandler Instance;
    // Audio Sources
    [SerializeField]
    private AudioSource _BGSoundsource;
    [SerializeField]

    private AudioSource _EffectsSoundssource;
    public AudioClip[] _BGSounds;

    // Sound Effects
    public AudioClip _ButtonSound, _LFSound, _LCSound, _Blast;
    float BGVolume = 0.5f;
    eBGSoundSource mState = eBGSoundSource.NOSound;
    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this);
    }

    #region Functions to Change the background sound
    public void ChangeSoundState()
    {
        if (StaticVariables.iSoundStatus == 1)
        {
            StaticVariables.iSoundStatus = 0;
        }
        else
        {
            StaticVariables.iSoundStatus = 1;
        }
        // After the toggle iSoundStatus is 0 or 1, so the global listener is either muted or at
        // full volume; any stored value other than 1 becomes 1.
        AudioListener.volume = StaticVariables.iSoundStatus;
    }
    #endregion Functions to Change the background sound

    public void OnChangeBGSound(eBGSoundSource mSource)
    {
        // Requesting the track that is already current returns early, so that track is not
        // restarted from the beginning.
        if (mState == mSource)
        {
            return;
        }
        mState = mSource;
        // The enum value is used as an array index, so _BGSounds must be ordered to match
        // eBGSoundSource.
        _BGSoundsource.clip = _BGSounds[(int)mSource];
        _BGSoundsource.Play();
        _BGSoundsource.volume = 0;
        BGVolume = 0.5f;
        if (mSource == eBGSoundSource.Theme1 || mSource == eBGSoundSource.Theme2)
        {
            BGVolume = 0.25f;
        }
        FadeVolumeOfBG(false);
    }

    public void FadeVolumeOfBG(bool FadeOut)
    {
        float mVolume = 0;

        if (FadeOut)
        {
            mVolume = 0;
        }
        else
        {
            mVolume = BGVolume;
        }
        // Ramps linearly from the current volume over 3 s; for example, switching to Theme1 fades
        // from 0 up to 0.25.
        iTween.ValueTo(gameObject, iTween.Hash("from", _BGSoundsource.volume, "to", mVolume, "time", 3f, "easetype", iTween.EaseType.linear, "onupdate", "updateVolumeItween", "onupdatetarget", gameObject));
    }

    public void updateVolumeItween(float vl)
    {
        _BGSoundsource.volume = vl;
    }

    public void OnPlayEffect(eEffectSoundSource mEffects)
    {
        switch (mEffects)
        {
            case eEffectSoundSource.Button:
                PlayButtonSound();
                break;
            case eEffectSoundSource.LevelFail:
                PlayLevelFail();
                break;
            case eEffectSoundSource.LevelComplete:
                PlayLevelComplete();
                break;
            case eEffectSoundSource.Drone:
                PlayBlast();
                break;
        }
    }
    private void PlayButtonSound()
    {
        _EffectsSoundssource.PlayOneShot(_ButtonSound);
    }
    private void PlayLevelComplete()
    {
        _EffectsSoundssource.PlayOneShot(_LCSound);
    }
    private void PlayLevelFail()
    {
        _EffectsSoundssource.PlayOneShot(_LFSound);
    }

    private void PlayBlast()
    {
        _EffectsSoundssource.PlayOneShot(_Blast);
    }
}
