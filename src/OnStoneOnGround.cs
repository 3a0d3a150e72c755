/*
 * Every collider tagged "DupmerTruckSTones" that enters starts its own three-second wait, which
 * ends by turning on LevelCompl. flag is set in Start but not read here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnStoneOnGround : MonoBehaviour {
    public GameObject LevelCompl;
    bool flag;

	// Use this for initialization
	void Start () {
        flag = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator OnComplete()
    {
        yield return new WaitForSeconds(3);
        LevelCompl.SetActive(true);
    }

    void OnTriggerEnter(Collider obj)
    {
        print(obj.gameObject.tag);
        if(obj.gameObject.tag=="DupmerTruckSTones")
        {
            StartCoroutine(OnComplete());
        }
    }
}
