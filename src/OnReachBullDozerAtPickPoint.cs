using UnityEngine;

/// <summary>
/// Changes the main camera framing when the bulldozer enters this trigger; it never restores it.
/// </summary>
public class OnReachBullDozerAtPickPoint : MonoBehaviour {
    public Camera camera;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "BullDozer")
        {
            camera.GetComponent<VehicleCamera>().height = 3.0f;
            camera.GetComponent<VehicleCamera>().Angle = 28.0f;
            camera.GetComponent<VehicleCamera>().distance = 9.0f;
        }
    }
}
