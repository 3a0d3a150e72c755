/*
 * Runs the dumper truck parking zone. An entering collider named "Body_LOD0" or "dumper truck (1)"
 * starts a fill of 0.02 per frame on the image. A full fill sets a state that gives the truck its
 * controller and moves the view to a SmoothFollow camera on target, with height 7 and distance
 * 31.89.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnParkingDumperTruck : MonoBehaviour {
    public GameObject image,camera ,MainCamera,target, TruckConroller;
    bool isParking,isParked;
    public GameObject TruckUiConroller;
	
    // Use this for initialization
    void Start () {
        isParking = false;
        isParked = false;
	}
	
	// Update is called once per frame
	void Update () {
	    if (isParking)
        {
            image.GetComponent<Image>().fillAmount += 0.02f;
        }

        // At about 50 frames of fill the state latches. isParked then stays true and this block
        // keeps applying every frame.
        if(image.GetComponent<Image>().fillAmount>=1)
        {
            isParked = true;
            image.SetActive(false);
            isParking = false;
        }

        if (isParked)
        {
            TruckUiConroller.SetActive(false);
            TruckConroller.SetActive(true);
            MainCamera.SetActive(false);
            camera.SetActive(true);
            // The SmoothFollow settings are set again every frame once parked, so changes made
            // elsewhere are overwritten.
            camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target = target.transform;
            camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().height = 7;
            camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().distance = 31.89f;
        }
    }
    void OnTriggerEnter(Collider obj)
    {
        print(obj.gameObject.name);
        if (obj.gameObject.name == "Body_LOD0" || obj.gameObject.name=="dumper truck (1)")
        {
            isParking = true;
            image.SetActive(true);
        }
    }
    /// <summary>
    /// With no parameter, this runs when any collider leaves, not just the truck, and it clears the
    /// fill.
    /// </summary>
    void OnTriggerExit()
    {

            isParking = false;
            image.SetActive(false);
        image.GetComponent<Image>().fillAmount = 0;
        
    }
}
