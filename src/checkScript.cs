/*
 * Logs "inFront" or "inBack" when a collider tagged "front" or "back" enters this trigger.
 */
using UnityEngine;

public class checkScript : MonoBehaviour {

	public GameObject text;

	void OnTriggerEnter ( Collider col )
	{
		if( col.gameObject.CompareTag("front") ) 
		{
			print ("inFront");
		}
		if (col.gameObject.CompareTag ("back")) 
		{
			print ("inBack");
		}
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
