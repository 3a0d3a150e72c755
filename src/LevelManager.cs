/*
 * Treats each direct child as one level, hides them all and shows only the one matching the saved
 * level number. It listens to the static level-completed and objective events. On completion or
 * failure, it ends the game through GamePlayManager, shows the matching dialogue and stops the
 * current vehicle through VehicalManager.
 */
using UnityEngine;


public class LevelManager : MonoBehaviour {
    public GameObject[] levels;
    public GameObject failDialouge;
    public GameObject SuccessDialouge;
    public GamePlayManager _GamePlayManager;
    public VehicalManager vmgr;
    GameObject currentLevel;
	// Use this for initialization
	void Start () {
        Debug.Log("start called");
        // Deactivating the levels also runs OnDisable on any Level component they carry, so only
        // the level activated afterwards keeps listening for objective completions.
        levels = new GameObject[this.transform.childCount];
        for (int i = 0; i < this.transform.childCount; i++)
        {
            levels[i] = this.transform.GetChild(i).gameObject;
            levels[i].SetActive(false);
        }
        ActivateCurrentLevel();
    }

    void OnEnable()
    {
        Debug.Log("enabled called");
        Level.levelCompletedEvent += levelComplete;
        LevelObject.Objective_triggered += objectiveTriggerCallBack;
        LevelObject.Objective_Complete += ObjectiveCompletedCallBack;
    }
    void ActivateCurrentLevel()
    {
        // Defaults to 1 when unset, so the saved number is 1-based: level 3 shows the third child.
        int currentLevelIndex = PlayerPrefs.GetInt(GameConstants.keyForLevel,1);
        Debug.Log("activating level number:" + currentLevelIndex);
        currentLevel = levels[currentLevelIndex - 1];
        currentLevel.SetActive(true);
    }

    void setArrow()
    {
    }

    void Update () 
    {
		
	}
    void objectiveTriggerCallBack(GameObject obj)
    {
        Debug.Log("LevelManager --> objectiveTriggerCallBack() - objective Name " + obj.name);
    }
    void ObjectiveCompletedCallBack(GameObject obj)
    {
        Debug.Log("LevelManager --> ObjectiveCompletedCallBack() - objective Name " + obj.name);
    }
    public void levelComplete(GameObject obj) 
    {
        Debug.Log("LevelManager--> levelComplete");
        _GamePlayManager.GameOver(GameOverState.Success);
        SuccessDialouge.SetActive(true);
        // The vehicle is paused before its object is hidden, so its controls, cameras and driver
        // are switched off too.
        vmgr.PauseCurrentVehical();
        vmgr.currentVehical.gameObject.SetActive(false);
    }
    public void levelFailed(GameObject obj)
    {
        Debug.Log("LevelManager--> failed : by :" + obj.name );
        _GamePlayManager.GameOver(GameOverState.Fail);
        failDialouge.SetActive(true);
        vmgr.PauseCurrentVehical();
    }

    void OnDisable()
    {
        Level.levelCompletedEvent -= levelComplete;
        LevelObject.Objective_triggered -= objectiveTriggerCallBack;
        LevelObject.Objective_Complete -= ObjectiveCompletedCallBack;
    }

    public GameObject getCurrentLevel()
    {
        return currentLevel;
    }
}
