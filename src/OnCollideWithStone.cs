using UnityEngine;

/// <summary>
/// Logs collisions with this object and whether the hit is tagged Stone.
/// </summary>
public class OnCollideWithStone : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision cl)
    {

        print("yesss");
        if (cl.gameObject.tag == "Stone")
        {
            print("yes;");
        }
    }
}
