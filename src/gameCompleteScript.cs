using UnityEngine;

/// <summary>
/// Completes the level when an object tagged "Player" enters; a second entry calls CompleteImage
/// again.
/// </summary>
public class gameCompleteScript : MonoBehaviour {

	void OnTriggerEnter ( Collider col ) {
		if (col.gameObject.tag == "Player") 
		{
			FindObjectOfType<gamePlayScript> ().CompleteImage ();
			print ("Comp");
		}
	}
}
