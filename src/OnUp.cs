/*
 * When "Crate_L" or "base" enters this trigger, switches back to the main camera, turns off Arrow,
 * points Rch's arrow target at DestinationTarget and sets OnLiffted.
 */
using UnityEngine;

public class OnUp : MonoBehaviour {
    public bool OnLiffted;
    public GameObject Arrow;
    public OnReachAtPickPoint Rch;
    public GameObject DestinationTarget;
    int CurrentLevel;
    public Camera camera, MainCamera;
	// Use this for initialization
	void Start () {
        CurrentLevel = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider obj)
    {
        print(obj.gameObject.name + "OnUp");
        if (obj.gameObject.name =="Crate_L" || obj.gameObject.name=="base")
        {
            MainCamera.gameObject.SetActive(true);
            camera.gameObject.SetActive(false);
            // Rch.target is changed before the arrow is hidden.
            Rch.target = DestinationTarget;
            OnLiffted = true;
            Arrow.SetActive(false);
        }
    }
}
