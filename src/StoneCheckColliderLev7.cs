/*
 * Hands control from the crane to the dumper truck. Start turns off the truck's VehicleControl.
 * When a collider tagged "CarneStone" enters, the handler shows Stones and swaps the control UI.
 * It moves activeControl from the crane to the truck. It aims the main VehicleCamera at the truck
 * with height 6.6, distance 15.9 and angle 19.8, then turns on Dest7Drop.
 */
using UnityEngine;

public class StoneCheckColliderLev7 : MonoBehaviour {
    
    public GameObject CraneControls, DumperTrucControls, Stones, DumperTruck;

    public Camera MainCamera;
    public VehicleControl VehicleContOfTruck, VehicleContOfcrane;

    public GameObject Dest7Drop;
	// Use this for initialization
	void Start () {
        // With activeControl off here, the truck ignores input until a stone arrives.
        VehicleContOfTruck.activeControl = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider obj)
    {
        print(obj.gameObject.tag);
        // There is no once-only guard, so each stone entry applies the same values again.
        if (obj.gameObject.tag == "CarneStone")
            {
            print("inside");
            Stones.SetActive(true);
            DumperTrucControls.SetActive(true);
            CraneControls.SetActive(false);
            VehicleContOfTruck.activeControl = true;
            VehicleContOfcrane.activeControl = false;
            MainCamera.GetComponent<VehicleCamera>().target = DumperTruck.transform;
            MainCamera.GetComponent<VehicleCamera>().height = 6.6f;
            MainCamera.GetComponent<VehicleCamera>().distance = 15.9f;
            MainCamera.GetComponent<VehicleCamera>().Angle = 19.8f;
            Dest7Drop.SetActive(true);
        }
    }
}
