/*
 * When a "Player"-tagged collider enters, disables the main camera's controller and the vehicle
 * input, then starts gamePlayScript's fail sequence.
 */
using UnityEngine;
using EVP;

public class gameFailScript : MonoBehaviour {

	void OnTriggerEnter ( Collider col ) {
		if (col.gameObject.tag == "Player") 
		{
			Camera.main.GetComponent<VehicleCameraController> ().enabled = false;
			FindObjectOfType<gamePlayScript> ().FailedImage ();
			GameObject.Find("vehicleManager").GetComponent<VehicleStandardInput>().enabled = false;
		}
	}
}
