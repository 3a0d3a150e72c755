/*
 * When an object named "frontCollider" enters this trigger, resets the main VehicleCamera's
 * distance, height and angle, turns that camera back on, and turns MyCamera off if it is active.
 */
using UnityEngine;

public class OnBackChangingCam : MonoBehaviour {

    public GameObject MainCamera;
    public GameObject MyCamera;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider obj)
    {
        print(obj.gameObject.name);
        if (obj.gameObject.name == "frontCollider")
        {
            // These values are set before the camera object is turned back on.
            MainCamera.GetComponent<VehicleCamera>().distance = 13.01f;
            MainCamera.GetComponent<VehicleCamera>().height = 5.0f;
            MainCamera.GetComponent<VehicleCamera>().Angle = 15.6f;
            MainCamera.SetActive(true);
            if (MyCamera.gameObject.activeInHierarchy)
                MyCamera.SetActive(false);
        }
    }
}
