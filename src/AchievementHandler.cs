/*
 * Grants achievements from saved progress. CheckForAchievements reads the unlocked-level count and
 * the car unlock flags from StaticVariables, then asks PluginManager to unlock one achievement for
 * each threshold reached. Awake sets the static Instance, OnEnable restores it if it was cleared,
 * and OnDisable clears it.
 */
using UnityEngine;


public class AchievementHandler : MonoBehaviour {
    public static AchievementHandler Instance;

    
	void Awake ()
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


    /// <summary>
    /// The checks do not depend on each other and nothing records what was already sent, so every
    /// call asks again for every earned achievement; with iUnlockedLevels at 10, the first four IDs
    /// are sent each time.
    /// </summary>
    public void CheckForAchievements()
    {
        if (StaticVariables.iUnlockedLevels >= 3)
        {
            PluginManager.Instance.UnlockAchievment("YOUR_ACHIEVEMENT_ID_1");
        }
        if (StaticVariables.iUnlockedLevels >= 6)
        {
            PluginManager.Instance.UnlockAchievment("YOUR_ACHIEVEMENT_ID_2");
        }
        if (StaticVariables.iUnlockedLevels >= 8)
        {
            PluginManager.Instance.UnlockAchievment("YOUR_ACHIEVEMENT_ID_3");
        }
        if (StaticVariables.iUnlockedLevels >= 10)
        {
            PluginManager.Instance.UnlockAchievment("YOUR_ACHIEVEMENT_ID_4");
        }
        if (StaticVariables.iUnlockedLevels >= 13)
        {
            PluginManager.Instance.UnlockAchievment("YOUR_ACHIEVEMENT_ID_5");
        }
        if (StaticVariables.iUnlockedLevels >= 15)
        {
            PluginManager.Instance.UnlockAchievment("YOUR_ACHIEVEMENT_ID_6");
        }

        // Reads characters 1 to 4 of the car flag string, so the first car's flag at index 0,
        // which is "1" by default, grants nothing; the string needs at least five characters or
        // Substring throws.
        if (StaticVariables.strUnlockedCars.Substring(1, 1) == "1")
        {
            PluginManager.Instance.UnlockAchievment("YOUR_ACHIEVEMENT_ID_7");
        }
        if (StaticVariables.strUnlockedCars.Substring(2, 1) == "1")
        {
            PluginManager.Instance.UnlockAchievment("YOUR_ACHIEVEMENT_ID_8");
        }
        if (StaticVariables.strUnlockedCars.Substring(3, 1) == "1")
        {
            PluginManager.Instance.UnlockAchievment("YOUR_ACHIEVEMENT_ID_9");
        }
        if (StaticVariables.strUnlockedCars.Substring(4, 1) == "1")
        {
            PluginManager.Instance.UnlockAchievment("YOUR_ACHIEVEMENT_ID_10");
        }
    }

    
}
