/*
 * Each physics step, widens the main camera's view and brightens a light while cameraFar.isFar is
 * true, and eases back otherwise; burners start hidden.
 */
using UnityEngine;

public class nitroEffect : MonoBehaviour {

	public GameObject burner;
	public GameObject burner1;
	public GameObject light11;

	// Use this for initialization
	void Start () {
		
		burner.SetActive (false);
		burner1.SetActive (false);
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
		if (cameraFar.isFar == true && Camera.main.fieldOfView <= 100f) {
			Camera.main.fieldOfView += 0.8f;
			light11.GetComponent<Light>().intensity += 0.05f;
		}
		
		// FOV falls by 0.5 per step until it drops below 60.
		if (cameraFar.isFar == false && Camera.main.fieldOfView <= 101f && Camera.main.fieldOfView >= 60) {
			Camera.main.fieldOfView -= 0.5f;
			light11.GetComponent<Light>().intensity = 1;
		}
		
	}
}
