using UnityEngine;

public class VehicalManager : MonoBehaviour
{
    public ScoreManager smgr;
    public Vehicle[]  vehicals;
    public Vehicle currentVehical; 
    // Use this for initialization
    void Start()
    {
        DeativateAllVehicles();
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void PauseCurrentVehical()
    {
        currentVehical.VehicleActive = false;
    }

    public void resumeCurrentVehical()
    {
        currentVehical.VehicleActive = true;
    }

    /// <summary>
    /// Deactivates all vehicals.
    /// </summary>
    public void DeativateAllVehicles()
    {
        // A null entry in the array throws here.
        foreach (Vehicle vhcl in vehicals)
        {
            vhcl.VehicleActive = false;
        }
    }


    /// <summary>
    /// Every vehical has a Vehicle Component Attached with it in order to perform correct operations
    /// </summary>
    /// <param name="vehicleIndex"></param>
    public void ActivateVehicle(int vehicleIndex)
    {
        DeativateAllVehicles();
        vehicals[vehicleIndex].VehicleActive = true;
    }

    /// <summary>
    /// Awards 10 points on every call, even if the vehicle is not in the list and nothing is
    /// activated.
    /// </summary>
    public void ActivateVehicle(Vehicle vhcl)
    {
        smgr.AddScore(10);
        Debug.Log("Activating Vehicle Named:" + vhcl.name);
        foreach (Vehicle mVhcl in vehicals)
        {
            
            if (mVhcl.Equals(vhcl))
            {
                DeativateAllVehicles();
                vhcl.VehicleActive = true;
                currentVehical = vhcl;
                break;
            }
        }
    }
}
