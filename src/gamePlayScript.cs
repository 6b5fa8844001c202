/*
 * Runs one gameplay level from scene load to its end dialog. Awake reads "CurrentLevel" from
 * PlayerPrefs, loads the environment prefab, activates that level, sets its time limit and places
 * all four bikes at its start marker. Start then freezes time behind the objective dialog until OK
 * starts play. The timeout in Update or a trigger script starts either the fail chain or the
 * complete chain; each is a series of Invoke steps (image, please-wait, interstitial, dialog) that
 * ends with timeScale 0. isGameComplete and isGameFail keep the timeout and completion from both
 * happening, and completion also unlocks the next level and awards 1000 cash.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class gamePlayScript : MonoBehaviour {

	/// <summary>
	/// On-screen controls, shown only during play and hidden behind every dialog and end image.
	/// </summary>
	public GameObject[] GameButtons;

	public GameObject FailImg;
	public GameObject CompImg;
	public GameObject Loading;
	public GameObject ObjectiveDialougeBox;
	public GameObject PauseDialougeBox;
	public GameObject GameCompleteDialouge;
	public GameObject GameFailDialouge;

	public Text TimeText;
	/// <summary>
	/// Overwritten in Awake for levels 1 to 10, so the inspector value is used only when
	/// CurrentLevel is outside that range.
	/// </summary>
	public float LevelTime;
	/// <summary>
	/// Remaining seconds, set from LevelTime in Start and reduced by scaled deltaTime.
	/// </summary>
	float currentTime;

	public GameObject pleaseWait;

	/// <summary>
	/// Set once by CompleteImage; blocks the timeout fail and any second completion.
	/// </summary>
	bool isGameComplete; 
	/// <summary>
	/// Set true by the timeout in Update, after which CompleteImage does nothing.
	/// </summary>
	bool isGameFail;

	/// <summary>
	/// Levels and levelPos are indexed by level number minus one, so each needs an entry for every
	/// level that can be chosen.
	/// </summary>
	public GameObject[] Levels;
	public GameObject[] levelPos;
	public GameObject Bike1;
	public GameObject Bike2;
	public GameObject Bike3;
	public GameObject Bike4;

	void Awake()
	{
		// Loaded by name from a Resources folder on each scene load; the instance is not kept.
		Instantiate (Resources.Load ("BeachEnv", typeof(GameObject)));
		// Level selection saves the button index plus one here; the default of 1 applies when
		// nothing has been stored.
		int currentL = PlayerPrefs.GetInt ("CurrentLevel", 1);

		print ("CurrentLevelAwake: " + currentL);

		// Every branch follows one pattern: level n sets the "Level n" text, activates Levels[n-1]
		// and copies the position and rotation of levelPos[n-1] to all four bikes. Only the time
		// differs: 80 s for level 1, 100 for levels 2 to 6, 120 for 7 and 8, and 150 for 9 and 10.
		// Any other value changes nothing here.
		if (currentL == 1) {
			ObjectiveDialougeBox.transform.Find ("LevelText").GetComponent<Text> ().text = "Level 1";
			LevelTime = 80.0f;
			Levels [0].SetActive (true);
			Bike1.transform.position = levelPos [0].gameObject.transform.position;
			Bike1.transform.rotation = levelPos [0].gameObject.transform.rotation;
			Bike2.transform.position = levelPos [0].gameObject.transform.position;
			Bike2.transform.rotation = levelPos [0].gameObject.transform.rotation;
			Bike3.transform.position = levelPos [0].gameObject.transform.position;
			Bike3.transform.rotation = levelPos [0].gameObject.transform.rotation;
			Bike4.transform.position = levelPos [0].gameObject.transform.position;
			Bike4.transform.rotation = levelPos [0].gameObject.transform.rotation;
			print ("Level1");
		} else if (currentL == 2) {
			ObjectiveDialougeBox.transform.Find ("LevelText").GetComponent<Text> ().text = "Level 2";
			LevelTime = 100.0f;
			Levels [1].SetActive (true);
			Bike1.transform.position = levelPos [1].gameObject.transform.position;
			Bike1.transform.rotation = levelPos [1].gameObject.transform.rotation;
			Bike2.transform.position = levelPos [1].gameObject.transform.position;
			Bike2.transform.rotation = levelPos [1].gameObject.transform.rotation;
			Bike3.transform.position = levelPos [1].gameObject.transform.position;
			Bike3.transform.rotation = levelPos [1].gameObject.transform.rotation;
			Bike4.transform.position = levelPos [1].gameObject.transform.position;
			Bike4.transform.rotation = levelPos [1].gameObject.transform.rotation;
			print ("Level2");
		} else if (currentL == 3) {
			ObjectiveDialougeBox.transform.Find ("LevelText").GetComponent<Text> ().text = "Level 3";
			LevelTime = 100.0f;
			Levels [2].SetActive (true);
			Bike1.transform.position = levelPos [2].gameObject.transform.position;
			Bike1.transform.rotation = levelPos [2].gameObject.transform.rotation;
			Bike2.transform.position = levelPos [2].gameObject.transform.position;
			Bike2.transform.rotation = levelPos [2].gameObject.transform.rotation;
			Bike3.transform.position = levelPos [2].gameObject.transform.position;
			Bike3.transform.rotation = levelPos [2].gameObject.transform.rotation;
			Bike4.transform.position = levelPos [2].gameObject.transform.position;
			Bike4.transform.rotation = levelPos [2].gameObject.transform.rotation;
			print ("Level3");
		} else if (currentL == 4) {
			ObjectiveDialougeBox.transform.Find ("LevelText").GetComponent<Text> ().text = "Level 4";
			LevelTime = 100.0f;
			Levels [3].SetActive (true);
			Bike1.transform.position = levelPos [3].gameObject.transform.position;
			Bike1.transform.rotation = levelPos [3].gameObject.transform.rotation;
			Bike2.transform.position = levelPos [3].gameObject.transform.position;
			Bike2.transform.rotation = levelPos [3].gameObject.transform.rotation;
			Bike3.transform.position = levelPos [3].gameObject.transform.position;
			Bike3.transform.rotation = levelPos [3].gameObject.transform.rotation;
			Bike4.transform.position = levelPos [3].gameObject.transform.position;
			Bike4.transform.rotation = levelPos [3].gameObject.transform.rotation;
			print ("Level4");
		} else if (currentL == 5) {
			ObjectiveDialougeBox.transform.Find ("LevelText").GetComponent<Text> ().text = "Level 5";
			LevelTime = 100.0f;
			Levels [4].SetActive (true);
			Bike1.transform.position = levelPos [4].gameObject.transform.position;
			Bike1.transform.rotation = levelPos [4].gameObject.transform.rotation;
			Bike2.transform.position = levelPos [4].gameObject.transform.position;
			Bike2.transform.rotation = levelPos [4].gameObject.transform.rotation;
			Bike3.transform.position = levelPos [4].gameObject.transform.position;
			Bike3.transform.rotation = levelPos [4].gameObject.transform.rotation;
			Bike4.transform.position = levelPos [4].gameObject.transform.position;
			Bike4.transform.rotation = levelPos [4].gameObject.transform.rotation;
			print ("Level5");
		} else if (currentL == 6) {
			ObjectiveDialougeBox.transform.Find ("LevelText").GetComponent<Text> ().text = "Level 6";
			LevelTime = 100.0f;
			Levels [5].SetActive (true);
			Bike1.transform.position = levelPos [5].gameObject.transform.position;
			Bike1.transform.rotation = levelPos [5].gameObject.transform.rotation;
			Bike2.transform.position = levelPos [5].gameObject.transform.position;
			Bike2.transform.rotation = levelPos [5].gameObject.transform.rotation;
			Bike3.transform.position = levelPos [5].gameObject.transform.position;
			Bike3.transform.rotation = levelPos [5].gameObject.transform.rotation;
			Bike4.transform.position = levelPos [5].gameObject.transform.position;
			Bike4.transform.rotation = levelPos [5].gameObject.transform.rotation;
			print ("Level6");
		} else if (currentL == 7) {
			ObjectiveDialougeBox.transform.Find ("LevelText").GetComponent<Text> ().text = "Level 7";
			LevelTime = 120.0f;
			Levels [6].SetActive (true);
			Bike1.transform.position = levelPos [6].gameObject.transform.position;
			Bike1.transform.rotation = levelPos [6].gameObject.transform.rotation;
			Bike2.transform.position = levelPos [6].gameObject.transform.position;
			Bike2.transform.rotation = levelPos [6].gameObject.transform.rotation;
			Bike3.transform.position = levelPos [6].gameObject.transform.position;
			Bike3.transform.rotation = levelPos [6].gameObject.transform.rotation;
			Bike4.transform.position = levelPos [6].gameObject.transform.position;
			Bike4.transform.rotation = levelPos [6].gameObject.transform.rotation;
			print ("Level7");
		} else if (currentL == 8) {
			ObjectiveDialougeBox.transform.Find ("LevelText").GetComponent<Text> ().text = "Level 8";
			LevelTime = 120.0f;
			Levels [7].SetActive (true);
			Bike1.transform.position = levelPos [7].gameObject.transform.position;
			Bike1.transform.rotation = levelPos [7].gameObject.transform.rotation;
			Bike2.transform.position = levelPos [7].gameObject.transform.position;
			Bike2.transform.rotation = levelPos [7].gameObject.transform.rotation;
			Bike3.transform.position = levelPos [7].gameObject.transform.position;
			Bike3.transform.rotation = levelPos [7].gameObject.transform.rotation;
			Bike4.transform.position = levelPos [7].gameObject.transform.position;
			Bike4.transform.rotation = levelPos [7].gameObject.transform.rotation;
			print ("Level8");
		} else if (currentL == 9) {
			ObjectiveDialougeBox.transform.Find ("LevelText").GetComponent<Text> ().text = "Level 9";
			LevelTime = 150.0f;
			Levels [8].SetActive (true);
			Bike1.transform.position = levelPos [8].gameObject.transform.position;
			Bike1.transform.rotation = levelPos [8].gameObject.transform.rotation;
			Bike2.transform.position = levelPos [8].gameObject.transform.position;
			Bike2.transform.rotation = levelPos [8].gameObject.transform.rotation;
			Bike3.transform.position = levelPos [8].gameObject.transform.position;
			Bike3.transform.rotation = levelPos [8].gameObject.transform.rotation;
			Bike4.transform.position = levelPos [8].gameObject.transform.position;
			Bike4.transform.rotation = levelPos [8].gameObject.transform.rotation;
			print ("Level9");
		} else if (currentL == 10) {
			ObjectiveDialougeBox.transform.Find ("LevelText").GetComponent<Text> ().text = "Level 10";
			LevelTime = 150.0f;
			Levels [9].SetActive (true);
			Bike1.transform.position = levelPos [9].gameObject.transform.position;
			Bike1.transform.rotation = levelPos [9].gameObject.transform.rotation;
			Bike2.transform.position = levelPos [9].gameObject.transform.position;
			Bike2.transform.rotation = levelPos [9].gameObject.transform.rotation;
			Bike3.transform.position = levelPos [9].gameObject.transform.position;
			Bike3.transform.rotation = levelPos [9].gameObject.transform.rotation;
			Bike4.transform.position = levelPos [9].gameObject.transform.position;
			Bike4.transform.rotation = levelPos [9].gameObject.transform.rotation;
			print ("Level10");
		}
	}

	void Start ()
	{
        // Freezes physics, the countdown and Invoke timers until OKObjectiveDialouge sets
        // timeScale back to 1.
        Time.timeScale = 0;
		isGameFail = false;
		HideGameButtons ();
		Loading.SetActive (false);
		ObjectiveDialougeBox.SetActive (true);
		PauseDialougeBox.SetActive (false);
		GameCompleteDialouge.SetActive (false);
		GameFailDialouge.SetActive (false);
		// Awake has already chosen LevelTime, so the countdown starts from the level's limit, e.g.
		// 120 s on level 7.
		currentTime = LevelTime;
	}

	void Update ()
	{
		// Time.deltaTime is 0 while timeScale is 0, so the clock holds during the objective and
		// pause dialogs.
		currentTime -= Time.deltaTime;
		// Clamped so the display stops at 0 once the countdown passes zero.
		TimeText.text = ToMinuteSeconds (Mathf.Max (currentTime, 0.0f));
		// isGameFail makes the timeout fire only once, and never once the level is complete; a
		// completed level keeps counting down, but timeScale 0 then holds it.
		if(!isGameFail && !isGameComplete)
		{
			if (currentTime <= 0.0f) 
			{
				FailedImage ();
				print ("Fail");
				isGameFail = true;
			}
		}

	}

	/// <summary>
	/// Truncates to whole seconds and pads single-digit seconds: 125.7 gives "2 : 05" and 80 gives
	/// "1 : 20".
	/// </summary>
	string ToMinuteSeconds(float time)
	{
		int Minutes = (int)time / 60;
		int seconds = (int)time % 60;
		if (seconds < 10) 
		{
			return Minutes + " : 0" + seconds;
		}
		return Minutes + " : " + seconds;
	}

	public void HideGameButtons()
	{
		foreach (var go in GameButtons) {
			go.SetActive (false);
		}
	}
	public void ShowGameButtons()
	{
		foreach (var go in GameButtons) {
			go.SetActive (true);
		}
	}


	public void OKObjectiveDialouge()
	{
		Time.timeScale = 1;
		ObjectiveDialougeBox.SetActive (false);
		ShowGameButtons ();
	}

	/// <summary>
	/// Shows an ad from the Advertisement service if one is ready, otherwise calls ShowInterstitial
	/// on the scene's GoogleMobileAdsDemoScript, then freezes time and opens the pause dialog.
	/// </summary>
	public void PauseButtonClicked()
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }
        Time.timeScale = 0;
		PauseDialougeBox.SetActive (true);
		HideGameButtons ();
	}

	/// <summary>
	/// Leaves timeScale as it is; the menu scripts set it back to 1 in their Start.
	/// </summary>
	public void HomeButtonClicked()
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("Start");
	}

	/// <summary>
	/// Reloading runs Awake again, which reads the same CurrentLevel, so the same level restarts.
	/// </summary>
	public void RestartButtonClicked()
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel (Application.loadedLevel);
		ShowGameButtons ();
	}

	public void ResumeButtonClicked()
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		PauseDialougeBox.SetActive (false);
		ShowGameButtons ();
	}

	/// <summary>
	/// Starts the fail chain: the fail image shows for 0.7 s, please-wait for 0.5 s, then the
	/// interstitial, and 0.5 s later the game-over dialog. Also called directly by gameFailScript.
	/// </summary>
	public void FailedImage()
	{
		HideGameButtons ();
		FailImg.SetActive (true);
		Invoke ("pleaseWaitTrueFail", 0.7f);
	}

	void pleaseWaitTrueFail()
	{
		pleaseWait.SetActive (true);
		FailImg.SetActive (false);
		Invoke ("FailAdCall", 0.5f);
	}

	void FailAdCall()
	{
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        pleaseWait.SetActive (false);
		Invoke ("ShowGameOver", 0.5f);
	}

	/// <summary>
	/// Stopping time freezes the scene and the clock behind the dialog.
	/// </summary>
	public void ShowGameOver()
	{
		HideGameButtons ();
		GameFailDialouge.SetActive (true);
		Time.timeScale = 0;
	}

	/// <summary>
	/// Unlocks the next level only when the current one is the highest unlocked; replaying an older
	/// level unlocks nothing. Runs once, and not after the level has failed.
	/// </summary>
	public void CompleteImage()
	{
		if (isGameComplete || isGameFail)
			return;
		isGameComplete = true;
		HideGameButtons ();
		CompImg.SetActive (true);
		// The default of 1 means only level 1 is unlocked before any completion.
		int totalLevel = PlayerPrefs.GetInt ("totalLevels", 1);
		int curLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		// Example: with totalLevels 3 and CurrentLevel 3, totalLevels becomes 4; with CurrentLevel
		// 2 it stays 3.
		if (curLevel == totalLevel) {
			totalLevel++;
			PlayerPrefs.SetInt ("totalLevels", totalLevel);
		}

		// Same timed chain as the fail path: 0.7 s of image, 0.5 s of please-wait, the
		// interstitial, then the dialog after 0.5 s.
		Invoke ("pleaseWaitTrueComplete", 0.7f);
	}

	void pleaseWaitTrueComplete()
	{
		pleaseWait.SetActive (true);
		CompImg.SetActive (false);
        
        Invoke("CompAdCall", 0.5f);

	}
    void CompAdCall()
    {
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        pleaseWait.SetActive(false);
        Invoke("ShowGameComplete", 0.5f);
    }

	/// <summary>
	/// Reached through the chain that CompleteImage starts once per scene load, so 1000 cash is
	/// added once per completion; the log shows the cash before the reward.
	/// </summary>
	public void ShowGameComplete()
	{
		GameCompleteDialouge.SetActive (true);
		Time.timeScale = 0;
		Debug.Log(PlayerPrefs.GetInt("Cash"));
		AddCash (1000);

	}

	/// <summary>
	/// Writes only to PlayerPrefs; no on-screen text is updated here.
	/// </summary>
	void AddCash(int RewardedCash)
	{
		int cash = PlayerPrefs.GetInt ("Cash");
		cash = cash + RewardedCash;
		PlayerPrefs.SetInt ("Cash", cash);
	}

	/// <summary>
	/// Restores timeScale, which ShowGameComplete left at 0. Advances CurrentLevel, e.g. 4 to 5,
	/// and reloads "GamePlay"; after level 10 it loads "Start" instead.
	/// </summary>
	public void NextButtonClicked()
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		Loading.SetActive (true);
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		print ("currentLevel: " + currentLevel);
		currentLevel++;
		print("currentLevel++: " + currentLevel);
		PlayerPrefs.SetInt ("CurrentLevel", currentLevel);
		if (currentLevel <= 10) {
			Application.LoadLevel ("GamePlay");
			print ("next in if: " + currentLevel);
		} 
		else {
			Application.LoadLevel ("Start");
		}
	}
}
