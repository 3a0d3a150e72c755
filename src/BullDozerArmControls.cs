using UnityEngine;

/// <summary>
/// Turns BullDozer about its local X axis from the joystick "Vertical" axis or hold buttons. A true
/// *limitExceeded flag permits motion that way; crossing a limit clears it, and only a push the
/// other way sets it again.
/// </summary>
public class BullDozerArmControls : MonoBehaviour {
	public float speed;
	public float LimitForArmUp;
	public float LimitForArmDown;
	bool UpArm;
	bool UplimitExceeded;
	bool DownArm;
	bool DownlimitExceeded;
	public GameObject BullDozer;
  float   v;

	// Use this for initialization
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
		v = 0;
		// Lowering is allowed from the start, but raising stays blocked until a downward push
		// first sets UplimitExceeded.
		DownlimitExceeded = true;
	}

	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		float lastV = v;
		v = CnControls.CnInputManager.GetAxis("Vertical");
		// Letting the stick back within ±0.3 stops both directions; while it rests there the hold
		// buttons keep their requests.
		if (v > 0.3f) {
			DownlimitExceeded = true;
			UpArm = true;
		} else if (v < -0.3f) {
			DownArm = true;
			UplimitExceeded = true;
		} else if (lastV > 0.3f || lastV < -0.3f) {
			DownArm = false;
			UpArm = false;
		}

		if (UpArm == true && UplimitExceeded == true) 
		{
			BullDozer.transform.Rotate (Vector3.left * (Time.deltaTime * speed));
		
		}
		if (DownArm == true && DownlimitExceeded == true) 
		{
			BullDozer.transform.Rotate (Vector3.right * (Time.deltaTime * speed));
		
		}
		// localEulerAngles.x always reads 0 to 360, so this compares the wrapped angle.
		if (BullDozer.transform.localEulerAngles.x < LimitForArmUp) {
			
			UplimitExceeded = false;
			UpArm = false;
		
		}

		if (BullDozer.transform.localEulerAngles.x > LimitForArmDown) {
			DownArm = false;
			DownlimitExceeded = false;
		}
	}

	/// <summary>
	/// Raises the push bull doser arm up event.
	/// </summary>
	public void OnPushBullDozerArmUp()
	{
		DownlimitExceeded = true;
		UpArm = true;
	}

	/// <summary>
	/// Raises the release bull doser arm up event.
	/// </summary>
	public void OnReleaseBullDozerArmUp()
	{
		UpArm = false;
	}

	/// <summary>
	/// Raises the push bull doser arm down event.
	/// </summary>
	public void OnPushBullDozerArmDown()
	{
		DownArm = true;
		UplimitExceeded = true;
	}

	/// <summary>
	/// Raises the release bull doser arm down event.
	/// </summary>
	public void OnReleaseBullDozerArmDown()
	{
		DownArm = false;
	}

}
