/*
 * Sets a shared static flag on trigger contact with a collider tagged water and clears it on exit;
 * every instance writes that flag.
 */
using UnityEngine;

public class waterParticleScript : MonoBehaviour {

    public static bool inWater;

	// Use this for initialization
	void Start () {
        inWater = false;
	}
	
	void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("water"))
        {
            inWater = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("water"))
        {
            inWater = false;
        }
    }
}
