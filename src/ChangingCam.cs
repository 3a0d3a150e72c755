using UnityEngine;

public class ChangingCam : MonoBehaviour {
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
		// Only "frontCollider" swaps cameras: MainCamera is turned off, and camera is turned on
		// and set to follow target.
		if (obj.gameObject.name == "frontCollider") {
		
			MainCamera.SetActive (false);
			camera.SetActive (true);
			camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target = target.transform;
		
		}
	}
}
