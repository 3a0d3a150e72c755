using UnityEngine;

public class WinningLevel5 : MonoBehaviour
{
    public GameObject LevelCompl;


	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerEnter(Collider obj)
    {
        print(obj.gameObject.name);

        // Only a collider named exactly "frontCollider" completes the level; every other hit is
        // logged and ignored.
        if(obj.gameObject.name == "frontCollider")
        {
            LevelCompl.SetActive(true);
        }

    }
}
