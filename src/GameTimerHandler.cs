using UnityEngine;

/// <summary>
/// Counts the seconds played in this level: only while the state is GamePlay, so instructions,
/// pause, the revive offer and the time after the finish or the break are left out.
/// </summary>
public class GameTimerHandler : MonoBehaviour
{
    public static GameTimerHandler Instance;

    public float iLevelTime = 0;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (StaticVariables.mGameState == eGAMESTATE.GamePlay)
        {
            iLevelTime += Time.deltaTime;
        }
    }
}
