/*
 * On wake, activates the saved car, exposes it statically, and aims the BikeCamera at it and at a
 * rider bone found by child path.
 */
using UnityEngine;

public class vehicleManagerScript : MonoBehaviour {

    public GameObject[] playerCars;

    public static GameObject selectedCar;
    public static int defaultVehicle;

	void Awake () {
	
        // GetInt returns 0 when the key is unset, so the first car is the default.
        int selectedPlayerCar = PlayerPrefs.GetInt("SelectedCar");
        playerCars[selectedPlayerCar].gameObject.SetActive(true);

        selectedCar = playerCars[selectedPlayerCar].gameObject;

        defaultVehicle = selectedPlayerCar;



        FindObjectOfType<BikeCamera>().target = selectedCar.transform;


        FindObjectOfType<BikeCamera>().BikerMan = selectedCar.transform.GetChild(0).transform.Find("Player").transform.Find("Root").transform.GetChild(0).transform;




	}
	
	
}
