using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dumper parking spot: a filled bar hands control to the truck controller and the follow camera.
/// </summary>
public class OnParkingDumperTruck : MonoBehaviour {
    public GameObject image,camera ,MainCamera,target, TruckConroller;
    bool flag,OtherCheck;
    public GameObject TruckUiConroller;
	
    // Use this for initialization
    void Start () {
        flag = false;
        OtherCheck = false;
	}
	
	// Update is called once per frame
	void Update () {
	    if (flag)
        {
            image.GetComponent<Image>().fillAmount += 0.02f;
        }

        // At about 50 frames of fill the state latches. OtherCheck then stays true and this block
        // keeps applying every frame.
        if(image.GetComponent<Image>().fillAmount>=1)
        {
            OtherCheck = true;
            image.SetActive(false);
            flag = false;
        }

        if (OtherCheck)
        {
            TruckUiConroller.SetActive(false);
            TruckConroller.SetActive(true);
            MainCamera.SetActive(false);
            camera.SetActive(true);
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
            flag = true;
            image.SetActive(true);
        }
    }
    /// <summary>
    /// Any collider leaving resets the bar, not only the truck.
    /// </summary>
    void OnTriggerExit()
    {

            flag = false;
            image.SetActive(false);
        image.GetComponent<Image>().fillAmount = 0;
        
    }
}
