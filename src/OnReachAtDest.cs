using UnityEngine;

/// <summary>
/// The crane reaching OnDest swaps to the destination camera, and leaving does not swap back.
/// </summary>
public class OnReachAtDest : MonoBehaviour {


    public Camera camera, MainCamera;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider obj)
    {
        print(obj.gameObject.name);
        if ((obj.gameObject.name == "OnDest"))
        {
            MainCamera.gameObject.SetActive(false);
            camera.gameObject.SetActive(true);

        }
    }

    void OnTriggerExit(Collider obj)
    {

    }
}
