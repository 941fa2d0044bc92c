using UnityEngine;

/// <summary>
/// Win check for the bay: the car counts as parked once at least 4 carsensor objects lie inside
/// this collider's bounds and its speed is under 0.5.
/// </summary>
public class CarParkingSpot : MonoBehaviour {

	bool parked = false;
	Game gameScript;
    public RCC_CarControllerV3 carController;
    internal float carSpeed;

    public MeshRenderer ParkRenderer;

	// Use this for initialization
	void Start () {

        carController = FindObjectOfType<RCC_CarControllerV3>();
        gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<Game>();
		parked = false;
	}

	// Update is called once per frame
	void Update () {
		
		//count number of car collisions via the sensors. 
		//only complete if car is stop (at low speed)

        int collisions = 0;
        
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // Nothing is checked while no object tagged Player exists.
        if (player)
        {

            //get the bounds of the park spot
            Bounds bounds = gameObject.GetComponent<Collider>().bounds;

            //get the sensors of the car
            GameObject[] carsensors = GameObject.FindGameObjectsWithTag("carsensor");

            foreach (GameObject carsensor in carsensors)
            {
                // Collider bounds are a world-space axis-aligned box, so a rotated bay is tested
                // by its enclosing box.
                if (bounds.Contains(carsensor.transform.position))
                {
                    collisions += 1;
                }

            }

        if (collisions > 0 && !parked)
        {
               ParkRenderer.material.color = Color.red;
        }
        else if (collisions <= 0 && !parked)
        {
            ParkRenderer.material.color = Color.red;
        }

        //if all the collsions are over the limit
        if (collisions >= 4)
        {



            // parked latches true, so this block is skipped from then on; carParked is still
            // cleared whenever fewer than 4 sensors are inside.
            if (!parked)
            {
                //tell us we are close
                ParkRenderer.material.color = Color.yellow;
                //and wait until we slow down.
                carSpeed = carController.speed;

                //if the car is nearly stopped, and within the parking box
				if (carSpeed < 0.5f)
				{
					gameScript.carParked = true;
                    parked = true;

                    if (parked)
                    {
                        ParkRenderer.material.color = Color.green;
                    }
                }

                else
                {
                    gameScript.carParked = false;
                }
            }
        }

        else
        {
            gameScript.carParked = false;
        }
        }
    }
}
