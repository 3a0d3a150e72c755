/*
 * Sets up the GamePlay scene for one level. Start reads LevelNo from PlayerPrefs and swaps 1 and
 * 3. It turns off collisions between physics layers 8 and 9, then calls SettingLevels.
 * SettingLevels turns on the matching vehicle, destination marker and text object and points the
 * VehicleCamera at that vehicle. Depending on the level, it also turns on controls, moves the
 * vehicle to a spawn marker and sets new camera values. The Vehicles, Controls, PickPoints and
 * DestPoints arrays are indexed by level minus one, so each array's order must match the level
 * numbers. If LevelNo is 0 or above 8, no block matches and nothing is turned on.
 */
using UnityEngine;

public class Levels : MonoBehaviour {

    public Camera camera;
    public GameObject[] text;
    public GameObject[] Vehicles;
    int CurrentLevel;
    public GameObject[] Controls;
    public GameObject[] PickPoints;
    public GameObject[] DestPoints;
    public GameObject Crane2Responing;
    public GameObject Crane2ResponingLev7;
    public GameObject BullDozerRespoLev8;
    public GameObject Level8Camera;
	// Use this for initialization
	void Start () {
        CurrentLevel = PlayerPrefs.GetInt("LevelNo");
        // Layers 8 and 9 then pass through each other for the whole scene, not just for this
        // object.
        Physics.IgnoreLayerCollision(8, 9, true);
        // Stored level 1 runs the dumper setup (block 3), and stored level 3 runs the crane setup
        // (block 1). Selection button 10 also stores 3, so it opens the crane block too.
        if (CurrentLevel == 1)
        {
            CurrentLevel = 3;
        }
        else if (CurrentLevel == 3)
        {
            CurrentLevel = 1;
        }
        SettingLevels();
    }

    // Update is called once per frame
    void Update () {
	
	}

    void SettingLevels()
    {
        // Only this level turns on a pick point. It keeps the camera values left by the
        // VehicleCamera component.
        if (CurrentLevel == 1) // CRANE LEVEL
        {
            camera.GetComponent<VehicleCamera>().target = Vehicles[CurrentLevel - 1].transform;
            Vehicles[CurrentLevel - 1].SetActive(true);
            Controls[CurrentLevel - 1].SetActive(true);
            PickPoints[CurrentLevel - 1].SetActive(true);
            DestPoints[CurrentLevel - 1].SetActive(true);
            text[0].SetActive(true);
         

        }

        if (CurrentLevel == 2) // Loader LEVEL
        {
            camera.GetComponent<VehicleCamera>().target = Vehicles[CurrentLevel - 1].transform;
            Vehicles[CurrentLevel - 1].SetActive(true);
            Controls[CurrentLevel - 1].SetActive(true);
            DestPoints[CurrentLevel - 1].SetActive(true);
            // The camera values are set after the target, on the same VehicleCamera component, so
            // each level's values replace whatever the scene had.
            camera.GetComponent<VehicleCamera>().height = 3.5f;
            camera.GetComponent<VehicleCamera>().distance = 10.5f;
            camera.GetComponent<VehicleCamera>().Angle =15.6f;
            text[1].SetActive(true);
         
        }
        // Levels 3 and 4 turn on no Controls entry, so those array slots are skipped.
        if (CurrentLevel == 3) // Dumper Level
        {

            camera.GetComponent<VehicleCamera>().target = Vehicles[CurrentLevel - 1].transform;
            Vehicles[CurrentLevel - 1].SetActive(true);
            DestPoints[CurrentLevel - 1].SetActive(true);
            camera.GetComponent<VehicleCamera>().height = 5;
            camera.GetComponent<VehicleCamera>().distance = 15;
            camera.GetComponent<VehicleCamera>().Angle = 15.6f;
            text[2].SetActive(true);
         
        }
        if (CurrentLevel == 4) // BullDozer Level
        {
            camera.GetComponent<VehicleCamera>().target = Vehicles[CurrentLevel - 1].transform;
            Vehicles[CurrentLevel - 1].SetActive(true);
            DestPoints[CurrentLevel - 1].SetActive(true);
            text[3].SetActive(true);
          
        }
        if (CurrentLevel == 5)
        {
            camera.GetComponent<VehicleCamera>().target = Vehicles[CurrentLevel - 1].transform;
            // Level 5 is the only one that uses the Crane2Responing marker. The vehicle is moved
            // there before it is turned on.
            Vehicles[CurrentLevel - 1].transform.position = Crane2Responing.transform.position;
            Vehicles[CurrentLevel - 1].transform.rotation = Crane2Responing.transform.rotation;
            Vehicles[CurrentLevel - 1].SetActive(true);
            Controls[CurrentLevel - 1].SetActive(true);
            text[4].SetActive(true);
            DestPoints[CurrentLevel - 1].SetActive(true);
            camera.GetComponent<VehicleCamera>().height = 2.5f;
            camera.GetComponent<VehicleCamera>().distance = 8;
            camera.GetComponent<VehicleCamera>().Angle = 26.18f;
        }
        if (CurrentLevel == 6)
        {
            print("sdf");
            // Level 6 has the same setup as level 8: the same spawn marker, the same extra camera
            // Level8Camera, and the same three array activations.
            Vehicles[CurrentLevel - 1].transform.position = BullDozerRespoLev8.transform.position;
            Vehicles[CurrentLevel - 1].transform.rotation = BullDozerRespoLev8.transform.rotation;
            camera.GetComponent<VehicleCamera>().target = Vehicles[CurrentLevel - 1].transform;
            Level8Camera.SetActive(true);
            Vehicles[CurrentLevel - 1].SetActive(true);
            Controls[CurrentLevel - 1].SetActive(true);
            DestPoints[CurrentLevel - 1].SetActive(true);
            text[5].SetActive(true);

        }


        if (CurrentLevel == 7)
        {
            // Here the vehicle is turned on first and then moved to the Crane2ResponingLev7
            // marker. Both steps happen in the same Start call.
            Vehicles[CurrentLevel - 1].SetActive(true);
            Vehicles[CurrentLevel - 1].transform.position = Crane2ResponingLev7.transform.position;
            Vehicles[CurrentLevel - 1].transform.rotation = Crane2ResponingLev7.transform.rotation;
            camera.GetComponent<VehicleCamera>().target = Vehicles[CurrentLevel - 1].transform;
            Controls[CurrentLevel - 1].SetActive(true);
            DestPoints[CurrentLevel - 1].SetActive(true);
            text[6].SetActive(true);
        }

        if (CurrentLevel == 8) // BullDozer Level
        {
            Vehicles[CurrentLevel - 1].transform.position = BullDozerRespoLev8.transform.position;
            Vehicles[CurrentLevel - 1].transform.rotation = BullDozerRespoLev8.transform.rotation;
            camera.GetComponent<VehicleCamera>().target = Vehicles[CurrentLevel - 1].transform;
            Level8Camera.SetActive(true);
            Vehicles[CurrentLevel - 1].SetActive(true);
            Controls[CurrentLevel - 1].SetActive(true);
            DestPoints[CurrentLevel - 1].SetActive(true);
            text[7].SetActive(true);
        }

    }
}
