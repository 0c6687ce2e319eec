/*
 * Keeps a vehicle index that the left and right handlers step between 0 and 4; selecting and going
 * back only write log messages.
 */
using UnityEngine;

public class VehicleSelectionMenu : MonoBehaviour
{
    int vehicleCounter;

    // Use this for initialization
    void Start()
    {
    
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }

    public void left()
    {
        if (vehicleCounter > 0)
            vehicleCounter--;
        Debug.Log("left vehicle" + vehicleCounter);
    }

    public void right()
    {
        // The cap of 4 gives five positions, counting from the default 0; pressing right at 4
        // leaves it at 4 and logs 4 again.
        if(vehicleCounter < 4)
            vehicleCounter++;
        Debug.Log("right vehicle" + vehicleCounter);
    }

    public void selectVehicle()
    {
        Debug.Log("vehicle selection");
    }

    public void back()
    {
        Debug.Log("going back from vehicle selection");
    }
}
