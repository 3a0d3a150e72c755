using UnityEngine;

/// <summary>
/// Tilts the dump bed (this object) about local X from "Vertical" or buttons, and swings backWindow
/// along with it until its own limits.
/// </summary>
public class ForLiftingDumperTruck : MonoBehaviour {
	public Vector3 eulerAngle;
	public GameObject backWindow;
	public  float speed;
	bool up;
	bool down;
	bool backup;
	bool backdown;
	float v;
	bool upExceedValue;
	bool downExceedValue;
	bool backupExceedValue;
	bool backdownExceedValue;
	public float BackWindowUpLimit;
	public float BackWindowDownLimit;
	// Use this for initialization
	void Start () {
		// Both bed directions start permitted; a *ExceedValue flag is cleared at a limit and reset
		// by a push the other way.
		backup = backdown = false;
		upExceedValue = true;
		downExceedValue = true;
		v = 0;
	}
	
	// Update is called once per frame
	void Update () {
		float lastV = v;
		v = CnControls.CnInputManager.GetAxis ("Vertical");
		if (v > 0.2f) {
			downExceedValue = true;
			backup = true;
			up = true;
			}
		else if (v < -0.2f) {
			backdown = true;
			upExceedValue = true;
			down = true;
		} 
		else if (lastV > 0.2f || lastV < -0.2f) {
			backup = false;
			up = false;
			backdown = false;
			down = false;
		}
		// The window halts at its own limits while the bed may keep moving; checked after
		// the stick sets the requests, so a held stick does not push it past them.
		if (backWindow.transform.localEulerAngles.x > BackWindowUpLimit) {
			
			backup = false;
		}
		if (backWindow.transform.localEulerAngles.x < BackWindowDownLimit) {
			backdown = false;
		}
		/////////////////////////////////////////////////////
		if (up == true && upExceedValue == true) {

			if (backup == true) {
				// The +1 is added after scaling, so the window turns 1 degree per frame on top of
				// speed·dt. With speed 30 at 60 fps that is 1.5 degrees per frame against 0.5 for
				// the bed.
				backWindow.transform.Rotate (Vector3.left * (Time.deltaTime * speed + 1)); //Use this for back glass up and down 

			}
			gameObject.transform.Rotate (Vector3.left * (Time.deltaTime * speed));

		}
		if (down == true && downExceedValue == true) {
			if (backdown == true) {
				backWindow.transform.Rotate (Vector3.right * (Time.deltaTime * speed + 1));

			}
			gameObject.transform.Rotate (Vector3.right * (Time.deltaTime * speed));

		}
		// Raising lowers x through the 0/360 wrap, so the bed stops once x falls below 320, about
		// 40 degrees of tilt. The lower bound of 10 keeps near-rest readings out.
		if (gameObject.transform.localEulerAngles.x > 10 && gameObject.transform.localEulerAngles.x < 320) {
			upExceedValue = false;

		}


		// Lowering raises x back past 360 to 0; it stops once x reads under 1.
		if (gameObject.transform.localEulerAngles.x < 1 ) {
			downExceedValue = false;
		}


	






	}

	/// <summary>
	/// Raises the push up event.
	/// </summary>
	public void OnPushUp()
	{
		
		downExceedValue = true; 
		backup = true;
		up = true;
	}

	/// <summary>
	/// Raises the release up event.
	/// </summary>
	public void OnReleaseUp()
	{
		// Releasing clears only the requests; the permission flags are unchanged.
		backup = false;
		up = false;
	}

	/// <summary>
	/// Raises the push down event.
	/// </summary>
	public void OnPushDown()
	{
		backdown = true;
		upExceedValue = true;
		down = true;
	}

	/// <summary>
	/// Raises the release down event.
	/// </summary>
	public void OnReleaseDown()
	{
		backdown = false;
		down = false;
	}
}
