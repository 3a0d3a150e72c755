/*
 * On 2D trigger entry, crossfades any colliding object that has an Animation component to
 * ScaleUpAnimName. On exit, it crossfades the object to ScaleDownAnimName.
 */
using UnityEngine;

public class ScaleUpOntrigger : MonoBehaviour {

	public string ScaleUpAnimName;
	public string ScaleDownAnimName;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D Other ){

		// Objects with no Animation component are ignored.
		if(Other.gameObject.GetComponent<Animation>()){
			
			Other.gameObject.GetComponent<Animation>().CrossFade(ScaleUpAnimName);
			
		}
	}
	void OnTriggerExit2D(Collider2D Other ){
		
		if(Other.gameObject.GetComponent<Animation>()){
			
			Other.gameObject.GetComponent<Animation>().CrossFade(ScaleDownAnimName);
			
		}
	}
}
