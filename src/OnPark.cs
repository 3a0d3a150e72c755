/*
 * Runs the crane parking zone. While "frontCollider" is inside, Update adds 0.02 to the image's
 * fill each frame. Starting from 0, it takes about 50 frames to reach full. Leaving before then
 * resets the fill. Once the fill is full, the parked state switches to the follow camera aimed at
 * target, moves the crane to resetPosition, removes this BoxCollider and swaps the crane UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnPark : MonoBehaviour {
    public GameObject camera,MainCamera, target, image;
    public GameObject CraneConroller,CraneUiConroller,CraneUiConroller2;
    public GameObject Crane, resetPosition;
    bool isParking, isParked;
    // Use this for initialization
    void Start () {
        isParking = isParked = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (isParking)
        {
            image.GetComponent<Image>().fillAmount += 0.02f;
        }

        // This check runs every frame, even when isParking is off. Any fill of 1 or more sets the
        // parked state.
        if (image.GetComponent<Image>().fillAmount>=1)
        {
            isParked = true;
            image.SetActive(false);
            isParking = false;
        }
        
        // isParked never goes back to false, so this block runs every frame after parking. It
        // keeps snapping the crane to resetPosition.
        if (isParked)
        {
            MainCamera.SetActive(false);
            camera.SetActive(true);
            Crane.transform.position = resetPosition.transform.position;



            // Once the trigger collider is removed, this object stops getting trigger calls from
            // frontCollider.
            Destroy(this.GetComponent<BoxCollider>());
            CraneUiConroller.SetActive(false);
            CraneUiConroller2.SetActive(true);
             camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target = target.transform;
        }
	}

    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.name == "frontCollider")
        {
            isParking = true;
            image.SetActive(true);
        }
    }

    void OnTriggerExit(Collider obj) {
        if (obj.gameObject.name == "frontCollider")
        {
            MainCamera.SetActive(true);
            camera.SetActive(false);
            isParking = false;
            // Setting the fill back to zero makes the next entry start counting from empty.
            image.GetComponent<Image>().fillAmount = 0;
            image.SetActive(false);
        }
    }
}
