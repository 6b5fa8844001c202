/*
 * Hides every object in Levels, then activates one and moves Vehicles to the matching levelPos. In
 * test mode it uses entry TestModelevelNo minus one; otherwise it uses the zero-based index that
 * level selection stored in levelNoforGamePlay.
 */
using UnityEngine;

public class levelManager : MonoBehaviour {

	public static int levelNo;
	public static int levelNoforGamePlay;
	public bool testMode;
	public int TestModelevelNo;

	public GameObject[] Levels;
	public GameObject[] levelPos;
	public GameObject Vehicles;

	void Awake()
	{
		levelNo = PlayerPrefs.GetInt ("CurrentLevel", 1);
		levelNo = levelNoforGamePlay;
		foreach (var go in Levels) {
			go.SetActive (false);
		}

		if (testMode) 
		{
			Levels [TestModelevelNo - 1].SetActive (true);
			print ("in test mode");
			Vehicles.transform.position = levelPos [TestModelevelNo - 1].transform.position;
		} else {
			print ("in Play mode");
			Levels [levelNo].SetActive (true);
			Vehicles.transform.position = levelPos [levelNo].transform.position;
		}

	}

}
