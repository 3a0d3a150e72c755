using UnityEngine;

public class Dumperlevel : MonoBehaviour {
	public GameObject Arrow1;
	public GameObject target1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The arrow is re-aimed every frame, so it keeps pointing at target1 as either one moves.
		Arrow1.transform.LookAt (target1.transform);
	}
}
