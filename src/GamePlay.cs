/*
 * Runs one round of play. Initializ spawns the vehicle and level props, counts down on UI[2], then
 * enables controls and the HUD. The static GameStart marks live play and gates the outcome
 * methods. Other scripts report events through enemyDown, coinCollect, collisioneffect and
 * levelFailed, which change life, the coin balance in PlayerPrefs and the visible UI panels.
 * SetActiveItem shows exactly the indices passed, and lastUi remembers the last set. LeveComplete,
 * Timeup and levelFailed each clear GameStart, so only the first of them shows the end panel and
 * saves the score.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Vehicles.Aeroplane;
using UnityStandardAssets.Cameras;


public class GamePlay : MonoBehaviour {


	// GameVaribles
	public static bool GameStart;
	/// <summary>
	/// Targets still to reach. It is set from totalParking during the countdown and lowered by
	/// enemyDown; being static, other scripts can read it.
	/// </summary>
	public static int ParkingAreaLeft;
	public static int levelDone;
    // UI 
    public GameObject[] UI; // 0 = levelState, 1 = inGameUi , 2 = TaskUi , 3 = PauseUi 4 = UiList 5 = LifeAdUi
	/// <summary>
	/// Vehicle prefabs indexed by the saved car number minus one, so car 1 spawns Players[0].
	/// </summary>
	public GameObject[] Players;
    public GameObject[] tut;
    // BackGround Setting 
	public GameObject[] levelProps;
	public Canvas MainCanvas ;
    public GameObject healthSlider;
    GameObject player;
    // Load Gameplay
    [HideInInspector]
    public GameObject PlayerVehicle;
    [HideInInspector] 
	public int CarNumber;
	[HideInInspector]
	public int currentlevel;
	GameObject [] parkingArea;
    // Parking  
    [HideInInspector]
    public int life;
    /// <summary>
    /// totalParking is the child count of the spawned level prop. totalParked counts enemyDown
    /// calls and feeds the score in saveScore.
    /// </summary>
    int totalParking ,totalParked;
	int levelname;
    /// <summary>
    /// Index of the panel set last shown. Update ignores Escape while it is 11 or 12. getMoreLife
    /// returns while it is 1, which levelFailed sets. warning_cancel restores the panels from it.
    /// </summary>
    int lastUi;
    /// <summary>
    /// Coins earned this round by saveScore. It is shown on the HUD and the score panel on top of
    /// the stored balance, and it starts at 0.
    /// </summary>
    int totalCoin;
    int levelscore;
	[SerializeField]
	Text  PText ,fps , parking_txt , Coin_txt, Distance_Text;
    int[] tempObj;
	public GameObject coinAnimation;
	[HideInInspector]
	public GameObject lastPostionObject;
    [HideInInspector]
    public Vector3 newPostion;
    [HideInInspector]
    public Vector3 newRotaion;
    /// <summary>
    /// Set only at the end of Initializ; Escape is ignored until then.
    /// </summary>
    bool sceneLoaded;
    soundControll soundhandler;
    public GameObject _EnemyPosition,_ParkingPosition;
	public GameObject[] Enemy_;

    private TrollyManagement trollyData;
    public bl_MiniMap miniMap;
    public GameObject MiniMap,miniMapButton;
    AeroplaneController _AeroplaneContorller;
    AeroplaneAudio _AeroPlaneAudio;
	AD Ad;
    // Time counter and TimeType
	public TimeType timeType = TimeType.timeDecrease;
	/// <summary>
	/// timeDecrease starts timer.timeLeft at the level's allowance and routes extra life or time
	/// through LoadVideo. timeIncrease starts it at 0 and applies the reward directly. Both modes
	/// charge 100 coins.
	/// </summary>
	public enum TimeType{
		timeIncrease,
		timeDecrease
	}	
	// Use this for initialization
	void Start () {
		Ad = GetComponent(typeof(AD)) as AD;
		// Static fields keep their values across scene loads, so GameStart and levelDone are reset
		// here. timeScale is global and may still be 0 from a paused previous scene.
		GameStart = false;
		Time.timeScale = 1f;
		sceneLoaded = false;
		levelDone =0;
		StartCoroutine(Initializ());
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        soundhandler = this.transform.GetComponent<soundControll>() as soundControll;
        soundhandler.sound_();
        
		
    }



    // for back button
    void Update(){
        
        // UI[3] belongs to the in-play set {1,3,8}. When it is visible, Escape pauses; when the
        // pause panel replaced it, Escape resumes.
        if (Input.GetKeyDown(KeyCode.Escape) && sceneLoaded && GameStart)
        {
            if(lastUi == 11 || lastUi == 12)
            {
                return;
            }
            RandomAd.AdLoaded = false;
            if (UI[3].activeSelf)
            {
                Pause();
            }
            else
            {
                Time.timeScale = 1f;
                Resume();
            }


        }
    
	}
	#region Gameplay Management

	/// <summary>
	/// trollyData must be set before loadCar reads its level tables. After about 1.1 s of setup,
	/// the countdown panel shows 2, 1 and GO! one second apart; only then are controls, GameStart
	/// and the HUD enabled. loadGameAssets sets timer and life once the HUD is active. Turning off
	/// isKinematic last releases the vehicle's physics.
	/// </summary>
	IEnumerator  Initializ(){
        trollyData = this.GetComponent<TrollyManagement>();
		// Setting 
		loadCar();
        tempObj = new int[] { 2 };
        SetActiveItem(tempObj);
		lastUi = 2;
		yield return new WaitForSeconds(0.1f);
		AudioListener.volume = PlayerPrefs.GetFloat("VolumeLevel");
		this.transform.GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(1f);
        
		int uicheck = PlayerPrefs.GetInt("UIcheck");
        // totalParking comes from loadCar. In the FreeRun scene no prop is spawned, so the count
        // stays 0.
        ParkingAreaLeft = totalParking;
        UI[2].transform.GetChild(0).GetComponent<Text>().text = 2+"";
		yield return new WaitForSeconds(1f);
        UI[2].transform.GetChild(0).GetComponent<Text>().text = 1+"";
        yield return new WaitForSeconds(1f);
        UI[2].transform.GetChild(0).GetComponent<Text>().text = "GO!";
        yield return new WaitForSeconds(1f);
		Mcontroll _mcontroll = this.GetComponent<Mcontroll>();
		_mcontroll.carControlChange();
		GameStart = true;
        miniMap.enabled = true;
        // On level 1 the tutorial set, which includes UI[5], appears until UIcheck (raised by
        // hideTutorial) goes above 5.
        if (currentlevel == 1 && uicheck <= 5) {
            tempObj = new int[] { 1, 3, 5 ,8 };
            SetActiveItem(tempObj);
            tutorial();
            lastUi = 3;
        } else {
            tempObj = new int[] { 1, 3 , 8 };
            SetActiveItem(tempObj);
            lastUi = 8;
		}
		loadGameAssets();
        updateStatus();
        this.GetComponent<Mcontroll>().controlActiceStat(true);
        PlayerVehicle.GetComponent<Rigidbody>().isKinematic = false;
        sceneLoaded = true;
        Ad.RequestInterstitial();
        

    }
    // update player status on ui
    public void updateStatus(){
        // Returns early while the HUD UI[1] is hidden, so nothing is refreshed then. The coin text
        // adds this round's totalCoin to the stored balance. life is clamped to 0..100 only on
        // this path after the early return.
        if(!UI[1].activeSelf) {
            return;
        }
		Coin_txt.text = (PlayerPrefs.GetInt("Coin") + totalCoin)+"";
		life = Mathf.Clamp(life,0,100);
        PText.text = string.Empty + life+" %";
        parking_txt.text = ParkingAreaLeft.ToString();
        healthSlider.GetComponent<Slider>().value = life;
    }
    void updateAltitude()
    {
        // Runs every 0.3 s from the InvokeRepeating in loadCar and drops the fractional part of
        // the altitude.
        int altitude = (int)_AeroplaneContorller.Altitude;
        Distance_Text.text = altitude.ToString();
    }
    public void tutorial() {
        int tut = PlayerPrefs.GetInt("Controller");
        if (currentlevel > 1) {
            return;
        }
    }
    public void hideTutorial() {
        Debug.Log("hideTut");
		PlayerPrefs.SetInt("UIcheck",PlayerPrefs.GetInt("UIcheck")+1);
        tempObj = new int[] { 1, 3 ,8};
        SetActiveItem(tempObj);
        lastUi = 8;
    }
	/// <summary>
	/// A deduction while the stored balance is 0 or less only logs. Otherwise the new balance is
	/// clamped to 0..500000, and a coin animation shows the signed amount. For example, a balance
	/// of 10 with coinC of -20 stores 0 and shows " -20". An amount of 0 takes the deduction sound
	/// and label.
	/// </summary>
	public void coinCollect(int coinC){
		if(coinC <0 && PlayerPrefs.GetInt("Coin") <= 0){
			Debug.Log("Can't update Coin");
		}else{
			int CoinTotal = Mathf.Clamp(PlayerPrefs.GetInt("Coin") + coinC,0,500000);
			PlayerPrefs.SetInt("Coin",CoinTotal);
	        GameObject CoinAnimationO = (GameObject)Instantiate(coinAnimation);
	        CoinAnimationO.transform.SetParent (MainCanvas.transform, false);
	        if (coinC > 0) // add coin
	        {
	            CoinAnimationO.GetComponent<delete>().coinSound(0);
	            CoinAnimationO.transform.GetChild(1).GetComponent<Text>().text = "+ " + coinC;
	        }
	        else
	        {
	            CoinAnimationO.GetComponent<delete>().coinSound(1);
	            CoinAnimationO.transform.GetChild(1).GetComponent<Text>().text = " " + coinC;
	        }
		}
        updateStatus();


    }
    // hide or show mini Map
    public void hideMiniMap()
    {
        // Toggles the minimap; the button label shows "+" when it is hidden and "-" when it is
        // shown.
        if (MiniMap.activeSelf)
        {
            MiniMap.SetActive(false);
            miniMapButton.transform.GetChild(0).GetComponent<Text>().text = "+";

        }
        else {
            MiniMap.SetActive(true);
            miniMapButton.transform.GetChild(0).GetComponent<Text>().text = "-";
        }
    }
    #endregion
    #region scene load

    // Load car
    public void loadCar(){
		// levelname is the chosen car's saved progress plus one, the newest playable level.
		// LeveComplete compares it with currentlevel to decide whether to unlock the next one. Car
		// numbers other than 1 to 3 use LevelCompleted.
		CarNumber = PlayerPrefs.GetInt("car");
        if (CarNumber == 1)
        {
            levelname = PlayerPrefs.GetInt("Car1Level") + 1;
        }
        else if (CarNumber == 2)
        {
            levelname = PlayerPrefs.GetInt("Car2Level") + 1;
            Debug.Log(levelname + " levelname");
        }
        else if (CarNumber == 3)
        {
            levelname = PlayerPrefs.GetInt("Car3Level") + 1;
            Debug.Log(levelname + " levelname");
        }
        else {
            levelname = PlayerPrefs.GetInt("LevelCompleted") + 1;
        }
        currentlevel = PlayerPrefs.GetInt("CurrentLevel");
        Debug.Log(currentlevel + " currentlevel");
        if (SceneManager.GetActiveScene().name != "FreeRun")
        {
            // levelToLoad maps the 1-based current level to a 1-based layout id. The id minus one
            // picks the _parkingPosition row, whose first entry indexes levelProps. For example,
            // currentlevel 3 with levelToLoad[2] = 5 spawns levelProps[_parkingPosition[4][0]].
            // The prop's child count is the number of targets.
            GameObject Prop = (GameObject)Instantiate(levelProps[trollyData._parkingPosition[trollyData.levelToLoad[currentlevel - 1] - 1][0]]);
            totalParking = Prop.transform.childCount;
        }
			
        PlayerVehicle = ( GameObject)Instantiate(Players[CarNumber -1 ], this.transform.position , this.transform.rotation);
		// This object follows the vehicle as a child until removeParent detaches it.
		this.transform.parent = PlayerVehicle.transform;
        PlayerPrefs.SetString("carName", PlayerVehicle.name);
		ProtectCameraFromWallClip main = (ProtectCameraFromWallClip) GameObject.FindObjectOfType(typeof(ProtectCameraFromWallClip));
        main.changeCameraDistance(CarNumber -1);
		GameStart = true;
        // Set Start and End position 
        Enemy_[0].transform.position = _ParkingPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][1]).transform.position;
        Enemy_[0].transform.rotation = _ParkingPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][1]).transform.rotation;
        for (int i = 0; i < _EnemyPosition.transform.childCount; i++)
        {
            _EnemyPosition.transform.GetChild(i).GetComponent<Renderer>().enabled = false;
        }
        PlayerVehicle.transform.rotation = _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][0]).transform.rotation;
        PlayerVehicle.transform.position = _EnemyPosition.transform.GetChild(trollyData.levelPath[trollyData.levelToLoad[currentlevel - 1] - 1][0]).transform.position;
        // Camera setting AND Sound Setting
        _AeroplaneContorller = PlayerVehicle.GetComponent<AeroplaneController>();
        _AeroPlaneAudio = PlayerVehicle.GetComponent<AeroplaneAudio>();
        InvokeRepeating("updateAltitude",1f,0.3f);
	}

    // Load load cars assets
    public void loadGameAssets() {
        timer.currentLevel=currentlevel;
        // The allowance is levelTimer plus extraTime for this car and layout, plus 2 s; for
        // example, 60 + 10 + 2 gives 72. The countdown mode stores it truncated to int, and the
        // counting-up mode starts at 0. Life is reset to 100.
        float timeIncrease = trollyData.levelTimer[CarNumber - 1, trollyData.levelToLoad[currentlevel - 1] - 1] + trollyData.extraTime[CarNumber - 1, trollyData.levelToLoad[currentlevel - 1] - 1]+2f;
        if (timeType == TimeType.timeDecrease)
        {
            timer.timeLeft = (int)timeIncrease;
        }
        else
        {
            timer.timeLeft = 0;
        }
        life = 100;
        updateStatus();

	}

	#endregion
	#region UI Control

	/// <summary>
	/// Resumes at timeScale 1. It shows the in-play set again when lastUi is 8, otherwise only the
	/// single panel lastUi names.
	/// </summary>
	public void warning_cancel(){
		Time.timeScale =  1f;
        RandomAd.AdLoaded = false;
        if(lastUi == 8) {
            tempObj = new int[] { 1, 3 , 8};
            SetActiveItem(tempObj);
        } else {    
           	tempObj = new int[1]{lastUi};
            SetActiveItem(tempObj);
		}
	}
	public void Quit_app () {
		Time.timeScale = 1;
		
	}
    //On Enemy and parking area collision  
	public void enemyDown(){
		ParkingAreaLeft--;
        totalParked++;
		coinCollect(100);

	}
	/// <summary>
	/// With no targets left, it awards 100 coins and completes the level after 2 s; otherwise it
	/// fails after 2 s. Invoke runs on scaled time, so a pause delays it.
	/// </summary>
	public void CheckParking(){
		if(ParkingAreaLeft <= 0){ 
			coinCollect(100);
			Invoke("LeveComplete",2f);
		}else{
			Invoke("levelFailed",2f);
		}
	}
    // Player health collison control
	public IEnumerator collisioneffect(float _life){
        if (this.GetComponent<Mcontroll>().carControlMode)
        {
            life = Mathf.Clamp(life - (int)_life, 0, 100);
            updateStatus();
            if (life <= 0 && PlayerPrefs.GetInt("Coin") >= 100)
            {
                tempObj = new int[] { 6 };
                SetActiveItem(tempObj);
                lastUi = 6;
                Time.timeScale = 0;
            }
            else if (life <= 0)
            {
                levelFailed();
            }
        }
        yield return new WaitForSeconds(0.5f);
        if (!this.GetComponent<Mcontroll>().carControlMode)
        {
            levelFailed();
        }
	}
	/// <summary>
	/// Ignored once the round has ended or when lastUi is 1. It adds 50 life and takes 100 coins,
	/// directly or through LoadVideo. Life above 100 is clamped by the next visible updateStatus.
	/// </summary>
	public void getMoreLife(){
        if (!GameStart || lastUi == 1)
        {
            return;
        }
		if(timeType== TimeType.timeDecrease){
			LoadVideo();
		}else{
           	life += 50;
            int Coin = PlayerPrefs.GetInt("Coin");
            PlayerPrefs.SetInt("Coin", (Coin - 100));
            tempObj = new int[] { 1, 3  , 8 };
            SetActiveItem(tempObj);
            lastUi = 5;
            Time.timeScale = 1f;
            updateStatus();
            
		}
	}
	/// <summary>
	/// Starts videoWatchComplete at once. An i of 0 gives 50 life, and any other value gives 30 s;
	/// both cost 100 coins.
	/// </summary>
	public void LoadVideo(int i=0){
        Debug.Log("Watch video");
        StartCoroutine(videoWatchComplete(i));
		Debug.Log(i);
	}
	IEnumerator videoWatchComplete(int i=0){
		Debug.Log("videoWatchComplete " + i);
		if(i == 0){
			life += 50;
            tempObj = new int[] { 1, 3 , 8 };
            SetActiveItem(tempObj);
            lastUi = 5;
			Time.timeScale = 1f;
            int coin = PlayerPrefs.GetInt("Coin");
            PlayerPrefs.SetInt("Coin", (coin - 100));
		}else{
			timer.timeLeft+=30;
            int Coin = PlayerPrefs.GetInt("Coin");
            PlayerPrefs.SetInt("Coin", (Coin - 100));
            updateStatus();
            tempObj = new int[] { 1, 3 , 8};
            SetActiveItem(tempObj);
            lastUi = 5;
            Time.timeScale = 1f;
		}
        // updateStatus runs again after 0.5 s, when the HUD reactivated above is visible.
        yield return new WaitForSeconds(0.5f);
		updateStatus();
	}
	public void cancelMoreLife(){
		levelFailed();
		
	}
	/// <summary>
	/// With at least 100 coins, it pauses and offers panel UI[7]; otherwise time runs out at once
	/// through Timeup.
	/// </summary>
	public void getMoreTimePanel(){
        if (PlayerPrefs.GetInt("Coin") >= 100)
        {
            tempObj = new int[] { 7 };
            SetActiveItem(tempObj);
            lastUi = 7;
            Time.timeScale = 0;
        }
        else {
            Timeup();
        }
    }
	public void getMoreTime(){
        if (!GameStart)
        {
            return;
        }
        if (timeType == TimeType.timeDecrease)
        {
            LoadVideo(1);
        }
        else
        {
            timer.timeLeft += 30;
            int Coin = PlayerPrefs.GetInt("Coin");
            PlayerPrefs.SetInt("Coin", (Coin - 100));
            updateStatus();
            tempObj = new int[] { 1, 3 , 8 };
            SetActiveItem(tempObj);
            lastUi = 5;
            Time.timeScale = 1f;
        }
    }
	public void cancelMoreTime(){
		Timeup();
	}
	
	#endregion
	#region UI_Managment
    // To active or deactive gameObject uisng array of index
    public void SetActiveItem(int[] obj) {
        // Every entry is hidden, then each index listed in obj is shown, so a call replaces the
        // whole visible set. For example, {1,3,8} leaves UI[1], UI[3] and UI[8] on. Indices
        // outside the array never match and are ignored.
        for( int i =0 ;i < UI.Length; i++) {
            if(UI[i]) {
                UI[i].SetActive(false);
            }
            for(int j = 0 ; j < obj.Length; j ++) {
                if(obj[j] ==i) 
                { 
                    UI[i].SetActive(true); 
                }
            }
        }
    }
    // Pause the game
    public void Pause() {
		// Stops time and shows UI[0] in state 4 (PAUSE). It also calls muteSound and disables
		// controls; Resume undoes the time, panel and control changes.
		Ad.ShowInterstitial();
        RandomAd.AdLoaded = false;
        Time.timeScale = 0f;
        tempObj = new int[] { 0 };
        SetActiveItem(tempObj);
        lastUi = 0;
        UI[0].GetComponent<LevelState>().updateLevelState(4);
        soundhandler.muteSound();
        GetComponent<Mcontroll>().controlActiceStat(false);
    }
	// Resume the game
	public void Resume() {
		Time.timeScale = 1f;
		tempObj = new int[]{1,3,8};
        SetActiveItem(tempObj);
        lastUi = 8;
        soundhandler.muteSound();
        GetComponent<Mcontroll>().controlActiceStat(true);
		Ad.RequestInterstitial();

    }

    #endregion
    #region scene state management	
    // Changing Scene
	public void Next() {
        // Stores the next level number before reloading the same scene, where loadCar reads it as
        // currentlevel.
        PlayerPrefs.SetInt("CurrentLevel",(currentlevel+1));
        bl_SceneLoader SceneLoader = (bl_SceneLoader)GameObject.FindObjectOfType(typeof(bl_SceneLoader));
        SceneLoader.LoadLevel(Application.loadedLevelName);
        
    }
	// Restart Scene 
	public void Retry() {
        bl_SceneLoader SceneLoader = (bl_SceneLoader)GameObject.FindObjectOfType(typeof(bl_SceneLoader));
        SceneLoader.LoadLevel(Application.loadedLevelName);
	}
	// Level
	public void Level() {
        // Level and Menu both reset time and load MainMenu; they differ only in the UINumber value
        // stored.
        Time.timeScale =  1f;
        PlayerPrefs.SetInt("UINumber",2);
        bl_SceneLoader sceneLoader = (bl_SceneLoader)GameObject.FindObjectOfType(typeof(bl_SceneLoader));
        sceneLoader.LoadLevel("MainMenu");
    }
	// Menu
	public void Menu() {
        Time.timeScale = 1f;
        PlayerPrefs.SetInt("UINumber",0);
        bl_SceneLoader SceneLoader = (bl_SceneLoader)GameObject.FindObjectOfType(typeof(bl_SceneLoader));
        SceneLoader.LoadLevel("MainMenu");

    }
    // State 0
    public void LeveComplete(){
        // Controls are disabled before any check. With targets left, only the set {1,3} is shown
        // and nothing else happens. Otherwise the car's progress rises by one when this was its
        // newest level and below 20. Level 20 shows state 0 (GAME WIN) instead of state 1.
        GetComponent<Mcontroll>().controlActiceStat(false);
        Debug.Log("LevelComplete");
        if (ParkingAreaLeft > 0){
            tempObj = new int[] { 1, 3 };
            SetActiveItem(tempObj);
        }
		if (ParkingAreaLeft > 0){
			return;
		}
		if(!GameStart){
			return;
		}
		GameStart = false;
		PlayerVehicle.GetComponent<Rigidbody>().drag =5f;
		// For example, a Car2Level of 4 gives levelname 5. Finishing level 5 stores 5, which makes
		// 6 playable next time, while replaying level 3 stores nothing.
		if(levelname == currentlevel && currentlevel < 20){
			if (CarNumber == 1) {
                int levels = PlayerPrefs.GetInt("Car1Level");
                PlayerPrefs.SetInt("Car1Level", levels + 1);
            }
            else if(CarNumber == 2){
                int levels = PlayerPrefs.GetInt("Car2Level");
                PlayerPrefs.SetInt("Car2Level", levels + 1);
            }
            else if (CarNumber == 3)
            {
                int levels = PlayerPrefs.GetInt("Car3Level");
                PlayerPrefs.SetInt("Car3Level", levels + 1);
            }
            else {
                int levels = PlayerPrefs.GetInt("LevelCompleted");
                PlayerPrefs.SetInt("LevelCompleted", levels + 1);
            }
       
		}
        if (currentlevel == 20) {
            tempObj = new int[] { 0 };
            SetActiveItem(tempObj);
            lastUi = 0;
            UI[0].GetComponent<LevelState>().updateLevelState(0);
        } else {
            tempObj = new int[] { 0 };
            SetActiveItem(tempObj);
            lastUi = 0;
            UI[0].GetComponent<LevelState>().updateLevelState(1);

        }
		saveScore(1);
        Ad.ShowInterstitial();
			
	}
	public void Timeup(){
        if (!GameStart)   
        {
            return;
        }
        GameStart = false;
        tempObj = new int[] { 0 };
        lastUi = 3;
        UI[0].GetComponent<LevelState>().updateLevelState(3);
        SetActiveItem(tempObj);
        saveScore(2);
        _AeroPlaneAudio.audioState(false);
        Ad.ShowInterstitial();

    }
	public void removeParent(){
		this.transform.parent = null; 
	}
    // State 2
	public void levelFailed(){
        // Ignored once the round has already ended; lastUi 1 set below makes getMoreLife ignore
        // later requests.
        if (!GameStart)
        {
            return;
        }
		GameStart = false;
        tempObj = new int[] { 0 };
        lastUi = 1;
        SetActiveItem(tempObj);
		UI[0].GetComponent<LevelState>().updateLevelState(2);
		saveScore(2);
		PlayerVehicle.GetComponent<Rigidbody>().drag =5f;
        _AeroPlaneAudio.audioState(false);
        Ad.ShowInterstitial();
    }
	/// <summary>
	/// State 1 (win) scores 100 per target, 10 per life point and 10 per whole second left, plus
	/// 200 coins. For example, 3 targets, life 80 and 25 s left give 300 + 800 + 250 = 1350. State
	/// 2 scores targets only, plus 50 coins. The score is added to TotalScore, totalCoin is added
	/// to Coin, and the vehicle is frozen.
	/// </summary>
	public void saveScore(int gameState){
        if (gameState == 1)
        {
			levelscore = totalParked * 100 + life * 10 + ((int )timer.timeLeft*10 );
			totalCoin = (totalCoin + 200);
        }
        else if (gameState == 2)
        {
            levelscore = totalParked * 100;
            totalCoin = (totalCoin + 50);
        }
		int PlayerScore = PlayerPrefs.GetInt("TotalScore") + levelscore;
		Text score = GameObject.Find("score_txt").GetComponent<Text>() as Text;
		score.text = "Score : "+levelscore;
		PlayerPrefs.SetInt("TotalScore",PlayerScore);
		int Coin = PlayerPrefs.GetInt("Coin") + totalCoin ;
		PlayerPrefs.SetInt("Coin",Coin);
        PlayerVehicle.GetComponent<Rigidbody>().drag = 5f;
        PlayerVehicle.GetComponent<Rigidbody>().isKinematic = true;
        StartCoroutine(showScore());
	}
    /// <summary>
    /// Alternates the time and coin text every second by restarting itself after each cycle, so it
    /// keeps running while this object and scene remain.
    /// </summary>
    public IEnumerator showScore() {
        Text score = GameObject.Find("score_txt").GetComponent<Text>() as Text;
        score.text =  "Time : "+(int)timer.timeLeft;
        yield return new WaitForSeconds(1f);
        score.text = "Coin : "+totalCoin;
        yield return new WaitForSeconds(1f);
        StartCoroutine(showScore());

    }
    #endregion
}
