/*
 * Level-selection panel. Start locks every level, then unlocks the first totalLevels of them. A
 * level button saves the choice, and after 1 s LoadingFalse shows please-wait; 0.5 s later adCall
 * shows an ad and loads "GamePlay". Back swaps the visible panel to car selection and runs the
 * same timed overlay chain.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class levelSelectionScript : MonoBehaviour {

	public GameObject[] locks;
	public GameObject Loading;
	public GameObject pleaseWait;

	public GameObject MainMenuScene;
	public GameObject LevelSelectionScene;
	public GameObject CarSelectionScene;

	// Use this for initialization
	void Start () {

		// Gameplay can return to the menu with timeScale still at 0, so it is reset here.
		Time.timeScale = 1;

		int totalLevel = PlayerPrefs.GetInt ("totalLevels", 1);

		// Every lock starts on, so a level stays locked unless the next loop lifts it; totalLevels
		// 3 leaves the fourth level and above locked.
		for(int i = 0; i < 10; i++) {
			locks[i].SetActive(true);
		}

		// Unlocks up to totalLevels, which only completing the highest unlocked level raises.
		for(int i = 0 ; i < totalLevel && i < locks.Length ; i++) {
			locks[i].SetActive(false);
		}

	}

	public void LevelButtonClicked ( int level ) 
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
		// Saved one-based, e.g. button 0 saves CurrentLevel 1, while levelManager receives the
		// zero-based index.
		PlayerPrefs.SetInt ("CurrentLevel", level+1);
		levelManager.levelNoforGamePlay = level;
		Loading.SetActive (true);
		Invoke ("LoadingFalse", 1.0f);
		Debug.Log (level);
	}

	public void BackButtonClicked()
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
		Loading.SetActive (true);
		allScenesHide ();
		CarSelectionScene.SetActive (true);
		Invoke ("LoadingFalse", 0.7f);
	}

	public void allScenesHide()
	{
		MainMenuScene.SetActive (false);
		LevelSelectionScene.SetActive (false);
		CarSelectionScene.SetActive (false);
	}

	void LoadingFalse()
	{
		pleaseWait.SetActive (true);
		Loading.SetActive (false);
		Invoke ("adCall", 0.5f);
	}
    /// <summary>
    /// Uses the Advertisement service when it is ready and falls back to
    /// GoogleMobileAdsDemoScript's ShowInterstitial.
    /// </summary>
    void adCall()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            //call admob
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }
        Invoke("pleaseWaitFalse", 0.5f);
        Application.LoadLevel("GamePlay");
    }

	void pleaseWaitFalse()
	{
		pleaseWait.SetActive(false);
	}
}
