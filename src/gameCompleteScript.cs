using UnityEngine;

/// <summary>
/// Completes the level when an object tagged "Player" enters; CompleteImage ignores a second
/// entry.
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
