/*
 * When the level object wakes, it passes its player start point and AI waypoint container to
 * LevelManager.Instance, so that Instance must already be set.
 */
using UnityEngine;
using Opsive.UltimateCharacterController.Utility;

public class LevelData : MonoBehaviour
{

    public Transform _PlayerPos;
    public RCC_AIWaypointsContainer _navContainer;

    void Awake()
    {
        LevelManager.Instance._posStar = _PlayerPos;
        LevelManager.Instance._navContainerLM = _navContainer;
    }
       
}
