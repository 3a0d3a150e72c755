using UnityEngine;

/// <summary>
/// Logs the tag of every collision and marks hits with StoneCheckCollider.
/// </summary>
public class newyyyyy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter(Collision obj)
    {
        print(obj.gameObject.tag);
        if (obj.gameObject.name == "StoneCheckCollider")
        {
            print("inside");
        }
    }
}
