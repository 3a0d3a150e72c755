using UnityEngine;

/// <summary>
/// Any collider tagged Stone1 completes the level, and stone2 and stone3 are never set.
/// </summary>
public class OnReachBullDozer : MonoBehaviour {
    public BullDozerLevel Bd;
    public GameObject LevelComplete;
    bool stone1, stone2, stone3;
	// Use this for initialization
	void Start () {
        stone1 = stone2 = stone3 = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider obj)
    {
     
        if (obj.gameObject.tag == "Stone1")
        {
         
            LevelComplete.SetActive(true);
            stone1 = true;
           
            
        }

    }
}
