/*
 * Leads the player along a checkpoint route: the children of the object named "checkPointParent"
 * are the checkpoints in order, and counter indexes the current one. Start aims the SmoothLookAt
 * target at child 0. Each "checkPoint" trigger hides itself, advances counter, and retargets and
 * activates the next child. The "finalPoint" trigger clears the target and completes the level.
 */
using UnityEngine;

public class checkPointScript : MonoBehaviour {

	public GameObject checkPointParent;
	private int counter;

	// Use this for initialization
	void Start () {
		print ("Start Counter: " + counter);
		checkPointParent = GameObject.Find ("checkPointParent").gameObject;
		FindObjectOfType <SmoothLookAt>().target = checkPointParent.transform.GetChild(counter);
	}

	void OnTriggerEnter ( Collider col )
	{
		print ("Out Counter: " + counter);
		if( col.gameObject.CompareTag("checkPoint") )
		{
			col.gameObject.SetActive(false);//turn off triggered collider
			counter++;
			print ("In Counter: " + counter);
			FindObjectOfType <SmoothLookAt>().target = checkPointParent.transform.GetChild(counter);
			checkPointParent.transform.GetChild(counter).gameObject.SetActive(true);
		}

		if( col.gameObject.CompareTag("finalPoint") )
		{
			col.gameObject.SetActive(false);//turn off triggered collider
			FindObjectOfType <SmoothLookAt>().target = null;
			print ("In Counter: " + counter);
			FindObjectOfType <gamePlayScript>().CompleteImage();
		}
	}
}
