/*
 * Runs when the level-complete screen starts. It turns the stored LevelNo back into the selection
 * button number. With repeat set to 1, scene levels 2, 6, 4 and 3 become buttons 7, 8, 9 and 10.
 * Buttons 2, 6 and 8 show the rate-us prompt. The unlock count goes up by one only when the
 * finished button equals the current count and is not 10.
 */
using UnityEngine;

public class lvlcmplt : MonoBehaviour {
    public GameObject rateus;
    public UIHelper _UIHelper;
	// Use this for initialization
	void Start () {
        int currentlevel = PlayerPrefs.GetInt("LevelNo");
        int unlocklevels = PlayerPrefs.GetInt("UnlockLevels");
        int repeat = PlayerPrefs.GetInt("repeat");
        // Example: button 9 stored LevelNo 4 with repeat 1, so currentlevel becomes 9 here. Other
        // levels with repeat set to 1 keep their value.
        if (repeat == 1)
        {
            if (currentlevel == 2)
            {
                currentlevel = 7;
            }
            else if (currentlevel == 6)
            {
                currentlevel = 8;
            }
            else if (currentlevel == 4)
            {
                currentlevel = 9;
            }
            else if (currentlevel == 3)
            {
                currentlevel = 10;
            }
        }

        switch (currentlevel)
        {
            case 2:
            case 6:
            case 8:
                rateus.SetActive(true);
                break;
        }
        print("Current level" + currentlevel);
        print("Unlocked level" + unlocklevels);

        // When the count is 5 and button 5 is finished, the count becomes 6.
        if (unlocklevels == currentlevel && currentlevel != 10)
        {
            PlayerPrefs.SetInt("UnlockLevels", unlocklevels + 1);
        }
    }
	
    /// <summary>
    /// OnYes hides the prompt and then calls RateUs on _UIHelper.
    /// </summary>
    public void OnYes()
    {
        rateus.SetActive(false);
        _UIHelper.RateUs();
    }
    public void OnNo()
    {
        rateus.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
