using UnityEngine;

public class OnDesOfLifter : MonoBehaviour {

    public GameObject LevelComplete;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Either the crate or the lifter itself reaching this trigger completes the level.
    /// </summary>
    void OnTriggerEnter(Collider obj)
    {
        print(obj.gameObject.name + "?OnDesOfLifter?");
        if (obj.gameObject.name == "Crate_L" || obj.gameObject.name == "Lifter")
        {
            LevelComplete.SetActive(true);
        }
    }

}
