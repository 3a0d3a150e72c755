/*
 * Watches this trigger for a collider tagged "CraneFrontArms" followed by NextTarget's name, then
 * switches the camera on to follow NextTarget.
 */
using UnityEngine;

public class CraneBucketCheckColliderr : MonoBehaviour {
	public GameObject camera;
	public GameObject NextTarget;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider obj)
	{
		print ("print" + obj.gameObject.tag);
		// The tag must equal the prefix joined with NextTarget's name, so each target needs its
		// own matching tag.
		if (obj.gameObject.tag == "CraneFrontArms" + NextTarget.name)
		{
			print ("prsdsdfsdint" + obj.gameObject.tag);

			camera.SetActive (true);
			camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow> ().target = NextTarget.transform;

		}
	}
}
