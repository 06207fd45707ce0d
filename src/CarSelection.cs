/*
 * Drives a car-selection screen where the player steps through three cars, sees each car's stat
 * bars, image and lock state, buys locked cars with coins and picks an owned car to drive. Coins
 * and ownership are kept in PlayerPrefs under "Coin" and "car1" to "car3". The static carNumber, 1
 * to 3, indexes the price, ownership and stat tables and the players array. Start reads coins and
 * ownership, and checkLockIcon refreshes buttons and panels after every car change or purchase.
 * Update eases the stat bars toward the current car's row every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {

	public float smooth;
	public static string player_car;
	public static int carNumber;
    //text
    public Text TotalCoin;
	public Text insufficient;
	//image
	public Image[] lockIcon;
	public Sprite[] performanceSprite;
	public Image performanceImage;
	//Buttons
	public Button buy, garage;
	//Objects
	public GameObject[] CostText;
	public GameObject[] BuyText;
	public GameObject[] players;
	Vector3 newPosition;
    private Button carButton1, carButton2, carButton3;

	public enum playerTypes
	{
		mesh,
		image
	}
	public playerTypes playertype = playerTypes.image;

    /// <summary>
    /// Ownership per car, indexed by carNumber so slot 0 is unused; 1 means owned, and Start
    /// overwrites slots 1 to 3 from PlayerPrefs.
    /// </summary>
    int[] iconOnOff = { 0, 1, 1, 1 };
	/// <summary>
	/// Cost per car, also indexed by carNumber; car 1 is free.
	/// </summary>
	int[] price = { 0, 0, 5000, 10000 };
    int totalCoins;
	public Sprite[] car;
	public Image car_;
	public GameObject storePanel;
	public Image[] specs;
	public Transform[] camPostion;
	/// <summary>
	/// Target bar widths, with one row per car (row carNumber - 1) and one column per entry of
	/// specs.
	/// </summary>
	public int[,] specsSize = 
	{
		{-50, -60, -80, -60},
		{-40, -50, -70, -30},
		{-35, -30, -50, -10}
	};

	void Awake () 
	{

       
	}

	void Start()
	{

        UpdateCoin();
		
        // Must run before checkLockIcon, which reads iconOnOff.
        saveGameData();
		// The Prev and Next buttons are looked up by object name; checkLockIcon needs both.
		carButton1 = GameObject.Find ("Prev").GetComponent<Button>();
		carButton2 = GameObject.Find ("Next").GetComponent<Button>();

        // Every Start, including one run through ResetGame, returns to the first car.
        carNumber = 1;
		checkLockIcon ();

		// A sound setting of 0 means on, so a paused listener is resumed.
		if (PlayerPrefs.GetInt ("soundOnOff") == 0) {
			if (AudioListener.pause) {
				AudioListener.pause = false;
			}
		}

	}

    /// <summary>
    /// Computes and displays the coin.
    /// </summary>
    public void UpdateCoin()
    {
        totalCoins = PlayerPrefs.GetInt("Coin");
        TotalCoin.text = totalCoins + "";
    }

	// Update is called once per frame
	void Update () 
	{
		changeStat();
	}

    /// <summary>
    /// Saves the game data.
    /// </summary>
	void saveGameData () 
	{
            // Reads, rather than writes, the ownership flags; a key never set reads as 0, so that
            // car counts as locked.
            int car1 = PlayerPrefs.GetInt("car1");
            int car2 = PlayerPrefs.GetInt("car2");
            int car3 = PlayerPrefs.GetInt("car3");

            iconOnOff[1] = car1;
            iconOnOff[2] = car2;
            iconOnOff[3] = car3;
	}

    /// <summary>
    /// Updates the car stat.
    /// </summary>
	void changeStat()
	{ 
		// Each bar's width moves a deltaTime fraction of the way to its target, so at 60 fps
		// (deltaTime about 0.0167) a bar at -50 heading for -40 reaches about -49.83 this frame
		// and settles over a few seconds; carNumber outside 1 to 3 would index past specsSize.
		float smoothX = Mathf.Lerp(specs[0].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 0], 1 * Time.deltaTime);
		float smoothY = Mathf.Lerp(specs[1].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 1], 1 * Time.deltaTime);
		float smootSpectralX = Mathf.Lerp(specs[2].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 2], 1 * Time.deltaTime);
		float smootSpectralY = Mathf.Lerp(specs[3].rectTransform.sizeDelta.x, specsSize[carNumber - 1, 3], 1 * Time.deltaTime);

		// Only the width changes; the height is kept.
		specs [0].rectTransform.sizeDelta = new Vector2(smoothX, specs [0].rectTransform.sizeDelta.y);
		specs [1].rectTransform.sizeDelta = new Vector2(smoothY, specs [1].rectTransform.sizeDelta.y);
		specs [2].rectTransform.sizeDelta = new Vector2(smootSpectralX, specs [2].rectTransform.sizeDelta.y);
		specs [3].rectTransform.sizeDelta = new Vector2(smootSpectralY, specs [3].rectTransform.sizeDelta.y);
	}

  
    /// <summary>
    /// Buttons the left.
    /// </summary>
    public void left_bttn()
    {
        // Stops at car 1; the camera is remounted on the matching players entry before the UI
        // refresh.
        if (carNumber>1)
        {
            carNumber--;
            Camera.main.GetComponent<Flying_Camera>().setMount(players[carNumber - 1].transform);
            checkLockIcon();
        }

    }

    /// <summary>
    /// Buttons the right.
    /// </summary>
    public void right_bttn()
    {
        // Stops at car 3, the last row of specsSize.
        if (carNumber < 3)
        {
            carNumber++;
            Camera.main.GetComponent<Flying_Camera>().setMount(players[carNumber - 1].transform);
            checkLockIcon();
        }
    }

    public void store()
    {
    }


    public void busselection(int busNumber)
	{
		// Takes the number as given, with no range check and no camera move, so it must be 1 to 3.
		carNumber = busNumber;
		checkLockIcon ();
	}

	public void Drive_bttn()
	{
		// The saved car changes only when the chosen car is owned; otherwise "car" keeps its
		// earlier value.
		if (carNumber == 1 && iconOnOff [carNumber] == 1) {
			PlayerPrefs.SetInt ("car", 1);
		}
		if (carNumber == 2 && iconOnOff [carNumber] == 1) {
			PlayerPrefs.SetInt ("car", 2);
		}
		if (carNumber == 3 && iconOnOff [carNumber] == 1) {
			PlayerPrefs.SetInt ("car", 3);
		}
        Debug.Log(carNumber);

        // LevelSelection reruns its Start, which reads "car" to unlock that car's levels, so this
        // must come after the SetInt calls above.
        LevelSelection level = (LevelSelection)FindObjectOfType(typeof(LevelSelection));
        level.ResetGame();
    }

	public void Buy_bttn() 
	{
		// Example: car 2 costs 5000, so with 7000 coins the balance drops to 2000 and "car2"
		// becomes 1; with 4000 coins the store panel opens instead.
		if (totalCoins >= price [carNumber]) 
		{
			int currentCoins = totalCoins - price [carNumber];
			totalCoins = currentCoins;
			PlayerPrefs.SetInt ("Coin", currentCoins);
			if (carNumber == 1) {
				PlayerPrefs.SetInt ("car1", 1);
			}
			if (carNumber == 2) {
				PlayerPrefs.SetInt ("car2", 1);
			}
			if (carNumber == 3) {
				PlayerPrefs.SetInt ("car3", 1);
			}
			// Reloads ownership through saveGameData, so the car just bought shows as unlocked.
			checkLockIcon ();
			TotalCoin.text = currentCoins + "";
		} 
		else 
		{
			storePanel.SetActive (true);
		}
	}

	public void Select_bttn()
	{
	}

	public void Back_bttn()
	{
	}

	public void checkLockIcon()
	{
		// Prev is disabled at the first car and Next at the last, car 3.
		if (carNumber == 1) {
			carButton1.interactable = false;
		} else {
			carButton1.interactable = true;
		}
		if (carNumber == 3) {
			carButton2.interactable = false;
		} else {
			carButton2.interactable = true;
		}

		if (playertype == playerTypes.mesh) {
		} else {
			
			// In image mode the preview sprite comes from car, indexed from 0.
			car_.overrideSprite = car[carNumber-1];
		}
		// The store panel opened by a failed purchase closes on any car change.
		storePanel.SetActive (false);
		saveGameData ();
		// Owned cars show the garage button and hide the lock, price and buy controls; locked cars
		// show their price from the price table. Only the first entry of lockIcon, BuyText and
		// CostText is used.
		if (iconOnOff [carNumber] == 1) {
			lockIcon [0].enabled = false;
			buy.interactable = false;
			garage.gameObject.SetActive (true);
			BuyText [0].transform.parent.transform.gameObject.SetActive (false);
			CostText [0].transform.parent.transform.gameObject.SetActive (false);
		} else {
			CostText [0].transform.parent.transform.gameObject.SetActive (true);
			CostText [0].GetComponent<Text> ().text = price [carNumber] + "";
			lockIcon [0].enabled = true;
			buy.interactable = true;
			garage.gameObject.SetActive (false);
			BuyText [0].transform.parent.transform.gameObject.SetActive (true);
		}
	}
	public void storeBttn()
	{
	}
    public void ResetGame()
    {
        // Rerunning Start rereads coins and ownership and returns to car 1.
        Start();
    }

}
