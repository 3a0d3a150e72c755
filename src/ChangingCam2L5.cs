using UnityEngine;

public class ChangingCam2L5 : MonoBehaviour {
	public GameObject camera;
	public GameObject MainCamera;
	public GameObject target;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider obj)
	{
		print (obj.gameObject.name);
		if (obj.gameObject.name == "frontCollider") {

			// MainCamera stays on here; only camera is enabled and retargeted to follow target.
			camera.SetActive (true);
			camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target = target.transform;

		}
	}
}
