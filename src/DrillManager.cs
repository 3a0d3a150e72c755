/*
 * StartDrilling cross-fades the drill animation and sets IsDrilling. While that flag is set, each
 * "CarneStone" that hits this object raises the stone count held by _OnPlaccingStoneInD_Truck,
 * plays a sound, spawns particles and hides the stone. Once the count reaches three, that
 * component's Complete coroutine starts.
 */
using UnityEngine;
 
public class DrillManager : MonoBehaviour {

 public 	Animation _DrillAnim;
public string _DrillAnimName;
public bool 	IsDrilling;
public 	OnPlaccingStoneInD_Truck _OnPlaccingStoneInD_Truck;

public GameObject _particalPrefab;
	public GameObject	_particalSpawn_pos;
		public AudioClip 	_Drilling;




	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}



public void StartDrilling()
{

_DrillAnim.CrossFade(_DrillAnimName);
IsDrilling=true;



}




private 	void StopAnimDrill()
{

_DrillAnim.Stop();
IsDrilling=false;

}

void OnCollisionEnter(Collision Other)
{

if(Other.gameObject.tag=="CarneStone"&&IsDrilling)
{
	
	
	_OnPlaccingStoneInD_Truck._StoneCount++;
	






	Singleton<Z.ZAudioManager>.Instance.PlaySound(_Drilling);
	Instantiate(_particalPrefab,_particalSpawn_pos.transform.position,_particalSpawn_pos.transform.rotation);


// A deactivated stone raises no more collision events, so it is counted only once.
Other.gameObject.SetActive(false);

if (  _OnPlaccingStoneInD_Truck._StoneCount>=3 )
{
  StartCoroutine(_OnPlaccingStoneInD_Truck.Complete());
}

}
else if(Other.gameObject.tag=="CarneStone")
{
}



}














}
