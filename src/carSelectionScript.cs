/*
 * Drives a car-picker menu: the children of this object are the cars, one shown at a time, and the
 * left and right buttons cycle through them while CarStatus refreshes the lock, price and buy
 * widgets. Ownership and money live in PlayerPrefs under "Car<n>Status" (1 means bought) and
 * "Cash", so each purchase or reward writes there and then repaints CashText. CarStatus and
 * SelectButtonClicked treat car 0 as owned whatever its stored status. Selecting an owned car
 * saves "SelectedCar" and swaps the visible panel to level selection. Selecting a locked car opens
 * the buy flow, whose dialogs hide the navigation buttons until an answer brings them back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class carSelectionScript : MonoBehaviour {

	[Header("UI")]
    GameObject[] carList;
    /// <summary>
    /// Position of the car now shown; starts at 0 and wraps at both ends.
    /// </summary>
    private int index;

	[Space]
	[Header ("Buttons & Text")]
	public GameObject LeftButton;
	public GameObject RightButton;
	public GameObject Locked;
	public Text CashText;
	public Text CarPriceText;
	public GameObject BuyButton;
	public GameObject WatchVideoButton;

	[Space]
	[Header ("Car Prices")]
	public int [] CarPrices;

	[Header ("Dialouge")]
	public GameObject BuyDialougebox;
	public GameObject NotEnoughCashDialouge;
	public GameObject Loading;

	public GameObject MainMenuScene;
	public GameObject LevelSelectionScene;
	public GameObject CarSelectionScene;

	// Use this for initialization
	void Start () {

		// Gameplay sets timeScale to 0 on pause and on its end dialogs, and its Home button loads
		// the menu without resetting it, so it is restored here.
		Time.timeScale = 1;

        BuyButton.SetActive(false);
		Loading.SetActive (false);
		// A missing "Cash" key reads as 0.
		CashText.text = " " + PlayerPrefs.GetInt ("Cash");

		carList = new GameObject[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
        {
            carList[i] = transform.GetChild(i).gameObject;
        }

        // Hides every car and then shows the first, so exactly one is visible and it matches index
        // 0.
        foreach (GameObject go in carList)
            go.SetActive(false);

        if (carList[0])
            carList[0].SetActive(true);

	}

	void Update()
	{
		// Polled every frame, so the video button follows the ad's readiness as it changes.
		if (Advertisement.IsReady()) {
			WatchVideoButton.SetActive (true);
		}
		else 
		{
			WatchVideoButton.SetActive (false);
		}
	}

	public void LeftButtonClicked()
    {
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
        // The current car is hidden before moving so that only one car is ever active; with 4
        // cars, going left from 0 wraps to 3.
        carList[index].SetActive(false);

        index--;
        if (index < 0)
        {
            index = carList.Length - 1;
        }

        carList[index].SetActive(true);
		CarStatus (index);
    }
    public void RightButtonClicked()
    {
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
        carList[index].SetActive(false);

        // Going right from the last car, e.g. index 3 of 4, wraps to 0.
        index++;
        if (index == carList.Length)
        {
            index = 0;
        }
        carList[index].SetActive(true);
		CarStatus (index);
    }

	/// <summary>
	/// Status 0, which is also what a missing key reads as, shows the lock, price and buy button; 1
	/// hides them; any other stored value leaves the widgets as they were.
	/// </summary>
	void CarStatus(int carNumber) 
	{
		if (carNumber != 0) {
			int chk = PlayerPrefs.GetInt ("Car" + carNumber + "Status");
			if (chk == 0) {
				Locked.SetActive (true);
				BuyButton.SetActive (true);
				CarPriceText.text = "$ " + CarPrices [carNumber];
			} else if (chk == 1) {
				Locked.SetActive (false);
				BuyButton.SetActive (false);
				CarPriceText.text = "";
			}
		} else if ( carNumber == 0) {
			Locked.SetActive (false);
			BuyButton.SetActive (false);
			CarPriceText.text = "";
		}
	}

	public void SelectButtonClicked()
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
		// Car 0 passes with no stored status; any other car needs status 1, otherwise the purchase
		// flow starts as if Buy had been pressed.
		int chk = PlayerPrefs.GetInt ("Car" + index + "Status");
		Debug.Log (PlayerPrefs.GetInt ("Car" + index +  "Status"));
		if ( chk == 1 || index == 0 ) {
			PlayerPrefs.SetInt ("SelectedCar", index);
			Loading.SetActive (true);
			// The panel switch happens at once, and the loading overlay is cleared half a second
			// later.
			Invoke ("LoadingFalse", 0.5f);
			allScenesHide ();
			LevelSelectionScene.SetActive (true);
		}
		else
			BuyButtonClicked ();
	}

	public void BuyButtonClicked()
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
		int cash = PlayerPrefs.GetInt ("Cash");
		// Equal amounts are enough, e.g. 500 cash buys a car priced 500 and leaves 0. Both
		// branches hide navigation, so only the open dialog can be used.
		if (cash >= CarPrices [index]) {
			BuyDialougebox.SetActive (true);
			HideButtons ();
		} else 
		{
			NotEnoughCashDialouge.SetActive (true);
			HideButtons ();
		}

	}

	public void OkNotEnoughCash()
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
		NotEnoughCashDialouge.SetActive (false);
		ShowButtons ();
	}

	public void YesBuyDialouge()
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
		// Affordability was checked in BuyButtonClicked before this dialog opened, so it is not
		// checked again. Example: 1200 cash and a 700 car leave 500. Locked stays hidden from
		// HideButtons, which fits a car that is now owned.
		BuyButton.SetActive (false);
		LeftButton.SetActive (true);
		RightButton.SetActive (true);
		BuyDialougebox.SetActive (false);
		CarPriceText.text = "";
		PlayerPrefs.SetInt ("Car" + index + "Status", 1);
		int cash = PlayerPrefs.GetInt ("Cash");
		cash = cash - CarPrices [index];
		PlayerPrefs.SetInt ("Cash", cash);
		CashText.text = "" + cash;
	}

	public void NoBuyDialouge()
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
		BuyDialougebox.SetActive (false);
		ShowButtons ();
	}

	/// <summary>
	/// Runs after a dialog closes without a purchase, so it brings back the lock and buy button of
	/// the locked car on show.
	/// </summary>
	void ShowButtons(){
		BuyButton.SetActive (true);
		Locked.SetActive (true);
		LeftButton.SetActive (true);
		RightButton.SetActive (true);
	}
	void HideButtons(){
		BuyButton.SetActive (false);
		Locked.SetActive (false);
		LeftButton.SetActive (false);
		RightButton.SetActive (false);
	}

	public void BackButtonClicked()
	{
		GameObject.Find ("buttonClick").GetComponent<AudioSource> ().Play ();
		Loading.SetActive (true);
		allScenesHide ();
		MainMenuScene.SetActive (true);
		Invoke ("LoadingFalse", 0.5f);
	}

	/// <summary>
	/// Hides all three panels so that the caller can show exactly one.
	/// </summary>
	public void allScenesHide()
	{
		MainMenuScene.SetActive (false);
		LevelSelectionScene.SetActive (false);
		CarSelectionScene.SetActive (false);
	}

	void LoadingFalse()
	{
		Loading.SetActive (false);
	}

	/// <summary>
	/// The reward comes from HandleAdResult, not from here; if no ad is ready, nothing happens.
	/// </summary>
	public void VideoAdForCash()
	{
		if (Advertisement.IsReady()) {
			var options = new ShowOptions{ resultCallback = HandleAdResult };
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	public void cashIncrease()
	{
		print ("Player Gain 500 cash");
		int cash = PlayerPrefs.GetInt ("Cash");
		cash = cash + 500;
		PlayerPrefs.SetInt ("Cash", cash);
		CashText.text = "" + cash;
	}

	/// <summary>
	/// Only a finished video pays 500; skipped or failed results are logged and change nothing.
	/// </summary>
	void HandleAdResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
		// Player gets virtual curency from your event
			print ("Player Gain 500 cash");
			int cash = PlayerPrefs.GetInt ("Cash");
			cash = cash + 500;
			PlayerPrefs.SetInt ("Cash", cash);
			CashText.text = "" + cash;
			break;
		case ShowResult.Skipped:
		// Player Skip  the Ads
			print ("Player Skip the ad");
			break;
		case ShowResult.Failed:
			print ("Failed to launch ad");
			break;
		}
	}
}
