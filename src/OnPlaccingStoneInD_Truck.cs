/*
 * Ends the level once a stone reaches the truck. The first collider tagged "CarneStone" that
 * enters starts Complete, which waits two seconds and then turns on LevelComplete.
 */
using UnityEngine;
using System.Collections;

public class OnPlaccingStoneInD_Truck : MonoBehaviour {
    public GameObject LevelComplete;
    public DrillManager _DrillManager;
    public bool flag;
    public int _StoneCount;
	// Use this for initialization
	void Start () {
	
        flag = true;
        
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
    public IEnumerator Complete()
    {
        print("callsed");
        yield return new WaitForSeconds(2f);
        LevelComplete.SetActive(true);

    }
    void OnTriggerEnter (Collider obj)
    {
        if(obj.gameObject.tag=="CarneStone" && flag)
        {
            // flag is cleared before the coroutine starts, so later stones cannot start a second
            // countdown.
            flag = false;
            StartCoroutine(Complete());

        }
    }
}
