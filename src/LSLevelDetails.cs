/*
 * Sets up one level-select button each time it is enabled. The level number is read from the
 * GameObject's name, and the button shows an unlocked overlay or a dimmed image depending on
 * StaticVariables.iUnlockedLevels.
 */
using UnityEngine;
using UnityEngine.UI;

public class LSLevelDetails : MonoBehaviour
{
    public GameObject obj_Unlocked;

    public Text txt_LvlNo;
    public int _currentLevelNo = 0;
    public int levelNo = 1;
    void OnEnable()
    {
        Visibility();
    }

    public void Visibility()
    {
        obj_Unlocked.SetActive(false);
        string strName = this.name;
        // Everything after the first three characters of the name must be an integer; for example,
        // a name "abc12" gives level 12, and int.Parse throws otherwise.
        string strLvl = strName.Substring(3, strName.Length - 3);
        levelNo = int.Parse(strLvl);
        txt_LvlNo.text = string.Empty + levelNo;
        // With iUnlockedLevels 5, levels 1 to 5 show the overlay and level 6 and above are dimmed.
        if (levelNo <= StaticVariables.iUnlockedLevels)
        {
			PlayerPrefs.SetInt("levelNo",_currentLevelNo);
            obj_Unlocked.SetActive(true);
           	transform.GetComponent<Image>().enabled = false;
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage("LevelReached_No", levelNo);
        }
        else
        {
            this.transform.GetComponent<Image>().enabled = true;
            // An alpha of 0.25 dims the image of a locked level.
            this.transform.GetComponent<Image>().color = new Color(1, 1, 1, 0.25f);
        }
    }
}
