/*
 * Moves the Lifter object up or down its local Y axis at speed units per second while an up or
 * down request is active. Requests come from the CnInputManager vertical axis and from the push
 * and release button methods. UplimitExceeded and DownlimitExceeded work as permissions: movement
 * happens only while the matching one is true. Passing LimitForArmUp or LimitForArmDown clears
 * that permission. A request in the other direction sets it back.
 */
using UnityEngine;

public class LifterLiftingScript : MonoBehaviour {
    public float speed;
	public float LimitForArmUp;
	public float LimitForArmDown;
	bool UpArm, UplimitExceeded, UpOneTime;
	bool DownArm, DownlimitExceeded, DownOneTime;

    public GameObject Lifter;
    float v;

    // Use this for initialization
    void Start () {
		DownOneTime = true;
		UpOneTime = true;
		UplimitExceeded = true;
		DownlimitExceeded = true;
        v = 0;
	}
	
	// Update is called once per frame
	void Update () {
        // Stick input overrides the button flags while it is pushed; letting it go cancels the
        // requests, and a resting stick leaves them to the hold buttons.
        float lastV = v;
        v = CnControls.CnInputManager.GetAxis("Vertical");
        if (v > 0)
        {
            print("here i am ");
            DownlimitExceeded = true;
            UpArm = true;
            DownArm = false;
        }
        else if (v < 0)
        {
            UpArm = false;
            UplimitExceeded = true;
            DownArm = true;
        }else if (lastV != 0)
        {
            UpArm = false;
            DownArm = false;
        }
        // Movement comes before the limit checks, so the arm can pass a limit by one frame's step
        // before it stops.
        if (UpArm && UplimitExceeded) {
			DownOneTime = true;
			Lifter.transform.localPosition += new Vector3(0,Time.deltaTime*speed,0); 
		}

		// The OneTime flags let each limit trip only once. Moving in the other direction re-arms
		// it.
		if(Lifter.transform.localPosition.y>LimitForArmUp &&  UpOneTime)
		{
			UpArm = false;
			UplimitExceeded = false;
			UpOneTime= false;
		}

		if(Lifter.transform.localPosition.y<LimitForArmDown && DownOneTime)
		{

			DownlimitExceeded = false;
			DownArm = false;
			DownOneTime=  false;
		}

		if (DownArm && DownlimitExceeded) {
			UpOneTime = true;
			Lifter.transform.localPosition -= new Vector3(0,Time.deltaTime*speed,0); 
		}

	}


	
	public void OnPushlifterUp()
	{
		DownlimitExceeded = true;
		UpArm = true;
	}

	public void OnReleaselifterUp()
	{
		UpArm = false;

	}

	public void OnPushlifterDown()
	{
		UplimitExceeded = true;
		DownArm = true;
	}

	public void OnReleaselifterDown()
	{
		
		DownArm = false;
	}
}
