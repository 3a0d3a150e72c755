using UnityEngine;

public class CraneLevel : MonoBehaviour {
	public GameObject[] Targets;
	public GameObject Arrow1;
	int CurrentLevel;
	// Use this for initialization
	void Start () {
		// The level is read once here, so a change to "LevelNo" during the scene is not seen.
		CurrentLevel = PlayerPrefs.GetInt ("LevelNo");
	}
	
	// Update is called once per frame
	void Update () {
		// Only levels 3 and 7 turn the arrow; it stays put on every other level.
		if (CurrentLevel == 3) {
			Arrow1.transform.LookAt (Targets[0].transform);
		}
		else if (CurrentLevel == 7) {
			Arrow1.transform.LookAt (Targets[1].transform);
		}
	}
}
