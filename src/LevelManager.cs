/*
 * Shows the level object for the selected level, then turns on the game manager object. The
 * selected level number is looked up in the snow or desert list, and its position in that list
 * becomes the index into _Levels.
 */
using UnityEngine;

using Opsive.UltimateCharacterController.Utility;

public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;

    public bool IsTesting = false;

    public int iLevelNo;
    public GameObject obj_GameManager;
    public Transform _posStar;
    public GameObject[] _Levels;
    public RCC_AIWaypointsContainer _navContainerLM;

    private void Awake()
    {
        Instance = this;
    }
    private void OnEnable()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    private void OnDisable()
    {
        if (Instance)
        {
            Instance = null;
        }
    }

    void Start()
    {
        iLevelNo = getLevelNo();
        // The level is activated first, so its LevelData fills _posStar before the game manager
        // object is switched on.
        _Levels[iLevelNo].SetActive(true);
        obj_GameManager.SetActive(true);
    }

    /// <summary>
    /// For example, level 6 is at index 2 of the snow list and level 7 is at index 3 of the desert
    /// list. A level found in neither list falls back to index 0.
    /// </summary>
    int getLevelNo()
    {
        if (StaticVariables.SnowLevelsArray.Contains(StaticVariables.iSelectedLevel))
        {
            
            return StaticVariables.SnowLevelsArray.IndexOf(StaticVariables.iSelectedLevel);
        }
        else if (StaticVariables.DesertLevelsArray.Contains(StaticVariables.iSelectedLevel))
        {
            
            return StaticVariables.DesertLevelsArray.IndexOf(StaticVariables.iSelectedLevel);
        }
        else
            return 0;
       
    }
}
