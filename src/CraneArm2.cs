using UnityEngine;


/// <summary>
/// Tilts this object (arm2), arm1 and arm3 about local X, and yaws MainBody, from four CN axes or
/// hold buttons. Up/Down flags hold the request; a true *limitExceeded flag permits that direction.
/// </summary>
public class CraneArm2 : MonoBehaviour {
	////Arm2
	public float speed;
	public float LimitForArm2Up;
	public float LimitForArm2Down;


	public float LimitForArm1Up;
	public float LimitForArm1Down;

	public float LimitForArm3Up;
	public float LimitForArm3Down;

	public GameObject arm1;
	public GameObject MainBody;
	public GameObject arm3;
	float Bend;
	float Rotate;
	float Elevet;
	float Bucket;
	bool RightRotationMainBody;
	bool LeftRotationMainBody;

	bool UpArm3;
	bool UplimitExceeded3;
	bool DownArm3;
	bool DownlimitExceeded3;


	bool UpArm2;
	bool UplimitExceeded2;
	bool DownArm2;
	bool DownlimitExceeded2;


	bool UpArm1;
	bool UplimitExceeded1;
	bool DownArm1;
	bool DownlimitExceeded1;



	// Use this for initialization
	void Start () {
		Bend = 0;
		Elevet = 0;
		Rotate = 0;
		Bucket = 0;

		UpArm2 = false;
		DownArm3 = false;
		DownArm2 = false;
		// Every permission flag starts true, so each joint can move either way before any limit is
		// reached.
		UplimitExceeded1 = true;

		DownlimitExceeded1 = true;
		UplimitExceeded2 = true;
		DownlimitExceeded2 = true;

		UplimitExceeded3 = true;
		DownlimitExceeded3 = true;



	}
	
	// Update is called once per frame
	void Update () {
		

		float lastBend = Bend, lastBucket = Bucket, lastRotate = Rotate, lastElevet = Elevet;
         Bend = CnControls.CnInputManager.GetAxis ("VerticalBend");
		Bucket = CnControls.CnInputManager.GetAxis ("VerticalBucket");
		Rotate = CnControls.CnInputManager.GetAxis ("VerticalRotate");
		Elevet = CnControls.CnInputManager.GetAxis  ("VerticalElevet");



		
		// The dead zone is ±0.2. Pushing one way re-permits the opposite way, which a limit may
		// have blocked. Letting a stick back into the dead zone ends its requests; while it rests
		// there the hold buttons keep theirs.
		if (Bend > 0.2f) {
			DownlimitExceeded2 = true;
			UpArm2 = true;
		} else if (Bend < -0.2f) {
			UplimitExceeded2 = true;
			DownArm2 = true;
		} else if (lastBend > 0.2f || lastBend < -0.2f) {
			UpArm2 = false;
			DownArm2 = false;
		}
		if (Bucket > 0.2f) {
			UpArm1 = true;
			DownlimitExceeded1 = true;
		} else if (Bucket < -0.2f) {
			UplimitExceeded1 = true;
			DownArm1 = true;
		} else if (lastBucket > 0.2f || lastBucket < -0.2f) {
			UpArm1 = false;
			DownArm1 = false;
		}

		if (Elevet > 0.2f) {
			DownlimitExceeded3 = true;
			UpArm3 = true;
		} else if (Elevet < -0.2f) {
			UplimitExceeded3 = true;
			DownArm3 = true;
		} else if (lastElevet > 0.2f || lastElevet < -0.2f) {
			UpArm3 = false;
			DownArm3 = false;
		}
		// Body yaw has no limit and no permission flag.
		if (Rotate > 0.2f) {
			RightRotationMainBody = true;
		} else if (Rotate < -0.2f) {
			LeftRotationMainBody = true;
		} else if (lastRotate > 0.2f || lastRotate < -0.2f) {
			RightRotationMainBody = false;
			LeftRotationMainBody=false;
		}
		/////////////////////////////////////////////////////Arm2
		if (UpArm2 == true && UplimitExceeded2 == true) {

			gameObject.transform.Rotate (Vector3.left * (Time.deltaTime * speed));

		

		}
	
		if (DownArm2 == true && DownlimitExceeded2 == true) {

			gameObject.transform.Rotate (Vector3.right * (Time.deltaTime * speed));

		}
		// The 2-degree margin keeps the up stop from tripping right at the down limit. With
		// LimitForArm2Down 5 and LimitForArm2Up 340, raising halts once x reads between 7 and 340.
		if (gameObject.transform.localEulerAngles.x > (LimitForArm2Down+2f) && gameObject.transform.localEulerAngles.x < LimitForArm2Up) {
			UplimitExceeded2 = false;
			UpArm2 = false;

		}

	


      

		// The fixed upper bound of 30 means readings past the 0/360 wrap, such as 350, never trip
		// the down stop.
		if (gameObject.transform.localEulerAngles.x > LimitForArm2Down) {
			if (gameObject.transform.localEulerAngles.x < 30) {
				DownArm2 = false;
				DownlimitExceeded2 = false;
			}
		}
		////////////////////////////////////////////////////////Arm1


		if (UpArm1 == true && UplimitExceeded1 == true) {

			arm1.transform.Rotate (Vector3.left * (Time.deltaTime * speed));



		}

		if (DownArm1 == true && DownlimitExceeded1 == true) {

			arm1.transform.Rotate (Vector3.right * (Time.deltaTime * speed));

		}
		// This is the same rule as arm2, with arm1's limits: the band starts 2 degrees above
		// LimitForArm1Down.
		if (arm1.transform.localEulerAngles.x > (LimitForArm1Down+2f) && arm1.transform.localEulerAngles.x < LimitForArm1Up) {
			
				UplimitExceeded1 = false;
				UpArm1 = false;
			

		}






		// Arm1's down stop has a fixed bound of 120 instead of arm2's 30.
		if (arm1.transform.localEulerAngles.x > LimitForArm1Down) {
			if (arm1.transform.localEulerAngles.x < 120) {
				DownArm1 = false;
				DownlimitExceeded1 = false;
			}
		}


		//////////////////////////////////// Arm3

		if (UpArm3 == true && UplimitExceeded3 == true) {

			arm3.transform.Rotate (Vector3.left * (Time.deltaTime * speed));



		}
		if (DownArm3 == true && DownlimitExceeded3 == true) {

			arm3.transform.Rotate (Vector3.right * (Time.deltaTime * speed));

		}
		// Arm3's up stop uses a fixed 35 as its lower bound, not LimitForArm3Down plus 2.
		if (arm3.transform.localEulerAngles.x > 35f && arm3.transform.localEulerAngles.x < LimitForArm3Up) {
			
				UplimitExceeded3 = false;
				UpArm3 = false;
	

		}
			


			


		if (arm3.transform.localEulerAngles.x > LimitForArm3Down) {

			// The down band ends at 35, where the up band starts, so the two stops meet at that
			// angle.
			if (arm3.transform.localEulerAngles.x < 35) {
				DownArm3 = false;
				DownlimitExceeded3 = false;
			}
		}


		/////////MainBody rotation


		if (RightRotationMainBody == true) {

			// The body yaws at the same speed, in degrees per second, as the arm joints.
			MainBody.transform.Rotate (Vector3.up * (Time.deltaTime * speed));
		}

		if (LeftRotationMainBody == true) {

			MainBody.transform.Rotate (Vector3.down * (Time.deltaTime * speed));
		}
	}

	//////////////Buttons Controles/////////////////

	/////////////for CraneArm2
	/// <summary>
	/// Raises the push arm2 rotation up event.
	/// </summary>
	public void OnPushArm2RotationUp()
	{
		// The buttons mirror the joystick: pushing up re-permits downward motion.
		DownlimitExceeded2 = true; 
		UpArm2 = true;
	}

	/// <summary>
	/// Raises the release arm2 rotation up event.
	/// </summary>
	public void OnReleaseArm2RotationUp()
	{
		// Releasing clears only the request; the permission flags keep their state.
		UpArm2 = false;
	}
	/// <summary>
	/// Raises the push arm2 rotation down event.
	/// </summary>
	public void OnPushArm2RotationDown()
	{
		UplimitExceeded2 = true;
		DownArm2 = true;
	}
	/// <summary>
	/// Raises the release arm2 rotation down event.
	/// </summary>
	public void OnReleaseArm2RotationDown()
	{
		DownArm2 = false;
	}
	/////////////for Arm1..

	/// <summary>
	/// Raises the push arm1 rotation up event.
	/// </summary>
	public void OnPushArm1RotationUp()
	{
		UpArm1 = true;
		DownlimitExceeded1 = true;
	}

	/// <summary>
	/// Raises the release arm1 rotation up event.
	/// </summary>
	public void OnReleaseArm1RotationUp()
	{
		 UpArm1 = false;
	}
	/// <summary>
	/// Raises the push arm1 rotation down event.
	/// </summary>
	public void OnPushArm1RotationDown()
	{
		UplimitExceeded1 = true;
		DownArm1 = true;
	}
	/// <summary>
	/// Raises the release arm1 rotation down event.
	/// </summary>
	public void OnReleaseArm1RotationDown()
	{
		 DownArm1 = false;
	}
	/// <summary>
	/// Raises the push arm3 rotation up event.
	/// </summary>
	public void OnPushArm3RotationUp()
	{
		DownlimitExceeded3 = true;
		UpArm3 = true;
	}


	/// <summary>
	/// Raises the release arm3 rotation up event.
	/// </summary>
	public void OnReleaseArm3RotationUp()
	{
		UpArm3 = false;
	}
	/// <summary>
	/// Raises the push arm3 rotation down event.
	/// </summary>
	public void OnPushArm3RotationDown()
	{
		UplimitExceeded3 = true;
		DownArm3 = true;
	}
	/// <summary>
	/// Raises the release arm3 rotation down event.
	/// </summary>
	public void OnReleaseArm3RotationDown()
	{
		DownArm3 = false;
	}



	//////////for mainBody

	/// <summary>
	/// Raises the push main body rotation right event.
	/// </summary>
	public void OnPushMainBodyRotationRight()
	{
		RightRotationMainBody = true;
	}
	/// <summary>
	/// Raises the release main body rotation right event.
	/// </summary>
	public void OnReleaseMainBodyRotationRight()
	{
		RightRotationMainBody = false;
	}
	/// <summary>
	/// Raises the push main body rotation left event.
	/// </summary>
	public void OnPushMainBodyRotationLeft()
	{
		LeftRotationMainBody = true;
	}
	/// <summary>
	/// Raises the release main body rotation left event.
	/// </summary>
	public void OnReleaseMainBodyRotationLeft()
	{
		LeftRotationMainBody = false;
	}
}
