using UnityEngine;

public class BullDozerLevel : MonoBehaviour {
	public GameObject Arrow;
	public GameObject[] target;
	public GameObject targetOfLev8;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// On level 8 the arrow is not turned. Other levels aim at target[1], so the array needs at
		// least two entries.
		if (PlayerPrefs.GetInt ("LevelNo") == 8) {

		} else {
		
			Arrow.transform.LookAt (target[1].transform);
		}

	}
	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.name == "Winning point") {
			print (obj.gameObject.name);
		}
	}
}
