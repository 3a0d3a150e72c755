/*
 * Switches a vehicle between driven and idle. Setting VehicleActive turns its controls, cameras
 * and driver on or off and, on activation, applies two extra object lists. It also moves the
 * canvas found under the controls' parent in front of or behind others.
 */
using UnityEngine;


public class Vehicle : MonoBehaviour
{
    [SerializeField]
    bool isActive = false;
    public GameObject VehicleObject;
    public GameObject VehicleControls;
    public GameObject VehicleCameras;
    public Transform PlayerLandingPoint;
    public GameObject DriverCharacter;
    public GameObject[] enableOnActive;
    public GameObject[] DisableOnActive;
    // Use this for initialization
    void Start()
    {

    }

    public bool VehicleActive
    {
        get { return isActive; }
        set
        {
            // The setter runs the matching routine even when the value is unchanged, so assigning
            // false again re-hides everything.
            isActive = value;
            if (isActive)
            {
                activateVehicle();
            }
            else
            {
                deactivateVehicle();
            }
        }
    }



    void activateVehicle()
    {

        if (VehicleControls)
        {
            VehicleControls.SetActive(true);
        }
        if (VehicleCameras)
        {
            VehicleCameras.SetActive(true);
        }
        if (DriverCharacter)
        {
            DriverCharacter.SetActive(true);
        }
        // These lists are applied only on activation; deactivating does not reverse them.
        foreach (GameObject obejct in enableOnActive)
        {
            obejct.SetActive(true);
        }
        foreach (GameObject object_ in DisableOnActive)
        {
            object_.SetActive(false);
        }
        // Sorting order 1 draws this canvas over canvases left at 0, which is the order
        // deactivation sets.
        VehicleControls.transform.parent.GetComponentInChildren<Canvas>().sortingOrder = 1;
        isActive = true;
    }
    void deactivateVehicle()
    {

        if (VehicleControls)
        {
            VehicleControls.SetActive(false);
        }
        if (VehicleCameras)
        {
            VehicleCameras.SetActive(false);
        }
        if (DriverCharacter)
        {
            DriverCharacter.SetActive(false);
        }
        if (VehicleControls.transform.parent.GetComponentInChildren<Canvas>())
        {
            VehicleControls.transform.parent.GetComponentInChildren<Canvas>().sortingOrder = 0;
        }
        isActive = false;
    }
}
