/*
 * Guides the crane to its pick point. Start sets close-up VehicleCamera values. Update keeps Arrow
 * turned toward target each frame. The first entry of an object named "PickPoint" turns off the
 * main camera and turns on a SmoothFollow camera aimed at CamPosition.
 */
using UnityEngine;

public class OnReachAtPickPoint : MonoBehaviour {
    public Camera camera, MainCamera;

    public GameObject DestinationPoint;
    public GameObject target;
    int CurrentLevel;
    public GameObject Arrow;
    public GameObject CamPosition;
    bool awaitingPickPoint;
	// Use this for initialization
	void Start () {
        awaitingPickPoint = true;
        // These values replace whatever the main VehicleCamera had when the scene loaded.
        MainCamera.GetComponent<VehicleCamera>().height = 2.9f;
        MainCamera.GetComponent<VehicleCamera>().distance = 5.4f;
        MainCamera.GetComponent<VehicleCamera>().Angle = 18.3f;
        CurrentLevel = 1;
	}
	
	// Update is called once per frame
	void Update () {
        // target is public. OnUp changes it to the destination after the lift, so this same line
        // then points there.
        Arrow.transform.LookAt(target.transform);
	}

    void OnTriggerEnter(Collider obj)
    {
        print(obj.gameObject.name + "??OnReachAtPickPoint??");
        // awaitingPickPoint makes the camera switch happen once only.
        if (awaitingPickPoint)
        {
            if (obj.gameObject.name == "PickPoint")
            {

                awaitingPickPoint = false;
                MainCamera.gameObject.SetActive(false);



                camera.gameObject.SetActive(true);
                camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target = CamPosition.transform;


            }
        }
    }
}
