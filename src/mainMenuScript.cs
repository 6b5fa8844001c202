/*
 * Runs the main menu: on wake it spawns the beach environment from Resources and leaves only the
 * main menu panel active; on start it initializes Unity Ads, resets time scale and shows the
 * buttons with both dialogs closed. Handlers play a shared click sound, then swap panels or
 * dialogs, and opening the exit dialog also shows an ad, falling back to the interstitial script
 * when Unity Ads is not ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainMenuScript : MonoBehaviour {
    public GameObject Loading;
    public GameObject[] mainMenuButtons;
    public GameObject rateDialouge;
    public GameObject exitDialouge;
    
    public GameObject MainMenuScene;
    public GameObject LevelSelectionScene;
    public GameObject CarSelectionScene;

	// Use this for initialization

	void Awake(){
        Instantiate(Resources.Load("BeachEnv", typeof(GameObject)));

        allScenesHide();
        MainMenuScene.SetActive(true);
    }

	void Start () {
        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);//To integrate unity ads

        // timeScale is global and persists across scene loads, so this clears any pause left by
        // gameplay.
        Time.timeScale = 1;

        ShowMainMenuButtons();
        rateDialouge.SetActive(false);
        exitDialouge.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {	
	    // On Android the back button reports as Escape, so it opens the exit dialog.
	    if (Input.GetKeyDown(KeyCode.Escape)) 
        {
            exitButtonClicked();
        }
	}

    //hide Main Screen Buttons
    void HideMainMenuButtons()
    {
        foreach (GameObject g in mainMenuButtons)
        {
            g.SetActive(false);
        }

    }

    //show Main Screen Buttons
    void ShowMainMenuButtons()
    {
        foreach (GameObject g in mainMenuButtons)
        {
            g.SetActive(true);
        }
    }


    //button clicks
    public void playButtonClicked()
    {
        // Found by name on every click; a missing object or AudioSource makes the call throw.
        GameObject.Find("buttonClick").GetComponent<AudioSource>().Play();
        Loading.SetActive (true);
        allScenesHide();
        CarSelectionScene.SetActive(true);

        // The loading overlay hides after half a second; Invoke finds LoadingFalse by its name
        // string.
        Invoke("LoadingFalse", 0.5f);      
    }
    
    public void rateButtonClicked()
    {
        GameObject.Find("buttonClick").GetComponent<AudioSource>().Play();
        rateDialouge.SetActive(true);
        HideMainMenuButtons();
        exitDialouge.SetActive(false);
    }

    
   public void likeButtonClicked()
    {
        GameObject.Find("buttonClick").GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
        
    }

    public void laterButtonClicked()
    {
        GameObject.Find("buttonClick").GetComponent<AudioSource>().Play();
        ShowMainMenuButtons();
        rateDialouge.SetActive(false);
        exitDialouge.SetActive(false);
    }

    public void moreButtonClicked()
    {
        GameObject.Find("buttonClick").GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        
    }

    public void exitButtonClicked()
    {
        GameObject.Find("buttonClick").GetComponent<AudioSource>().Play();
        HideMainMenuButtons();
        rateDialouge.SetActive(false);
        exitDialouge.SetActive(true);

        // The fallback needs a GoogleMobileAdsDemoScript in the scene, as FindObjectOfType returns
        // null otherwise.
        if(UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }
        else
        {
            FindObjectOfType <GoogleMobileAdsDemoScript>().ShowInterstitial();
            
        }
               
        

    }

    public void yesExitDialouge()
    {
        GameObject.Find("buttonClick").GetComponent<AudioSource>().Play();
        // Quit does nothing in the editor.
        Application.Quit();
    }

    public void noExitDialouge()
    {
        GameObject.Find("buttonClick").GetComponent<AudioSource>().Play();
        ShowMainMenuButtons();
        rateDialouge.SetActive(false);
        exitDialouge.SetActive(false);
    }

    /// <summary>
    /// Called before activating a panel so only one of the three shows.
    /// </summary>
    public void allScenesHide()
    {
        MainMenuScene.SetActive(false);
        LevelSelectionScene.SetActive(false);
        CarSelectionScene.SetActive(false);
    }

    void LoadingFalse()
    {
        Loading.SetActive (false);
    }




    

}
