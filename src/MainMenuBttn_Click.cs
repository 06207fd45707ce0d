/*
 * Runs the main menu: on first launch it seeds default PlayerPrefs, then it restores the sound
 * state and moves between the menu, warning, settings, vehicle, garage, level and loading panels.
 * Each panel is an Animator whose integer "throw" is set by panelSwap after a delay. A value of 1
 * marks the panel brought in and 2 the one sent away, and LoadUI reads these values to tell what
 * is showing. "UINumber" records the current area, so Escape, handled in Update, goes back a
 * screen or, from the main menu, brings up the warning panel. resetGame wipes the save and makes
 * this component, CarSelection and LevelSelection start over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuBttn_Click : MonoBehaviour {

	public const float DefaultVolumeLevel = 0.5f;
    public static int TotalScore;
	public Sprite[] soundBttnTexture;
	public Image soudnBttn;
    public CarSelection carSelection;
    public LevelSelection levelselection;


    public AudioSource bgSound;
    public Flying_Camera flyingCamera;
    public GameObject[] mainMenu, _levelSelection, _warningScreen, _loadingScreen, _vehicleSlection, _garage, _setting;
    /// <summary>
    /// Earliest Time.time at which Escape is handled again; each transition pushes it forward so
    /// that a panel can finish animating.
    /// </summary>
    float _nextPanelTime;
    public bool anim;
  

    void Awake() 
    {
        
     
        
    }
	
	void Start () 
    {
        Time.timeScale = 1.0f;
        string isLoginOnce = PlayerPrefs.GetString("_isLoginOnce");
        // Any stored value other than "True", including none, counts as a first launch and writes
        // the defaults, with car 1 owned and selected.
        if (isLoginOnce != "True")
        {
            PlayerPrefs.SetString("_isLoginOnce", "True");
            PlayerPrefs.SetFloat("Sfx", DefaultVolumeLevel);
            PlayerPrefs.SetFloat("VolumeLevel", DefaultVolumeLevel);
            PlayerPrefs.SetInt("Controller", 0);
            PlayerPrefs.SetInt("car1", 1);
            PlayerPrefs.SetInt("car", 1);
            PlayerPrefs.SetString("AD", "True");
			PlayerPrefs.SetInt ("soundOnOff", 0);

        }
        if (isLoginOnce == "True")
        {
            print(" isLoginOnce " + isLoginOnce);
        }
		bgSound.enabled = true;
        TotalScore = PlayerPrefs.GetInt("TotalScore");

        // 0 means sound on; any other value pauses all audio and shows the muted sprite at index
        // 1.
        if (PlayerPrefs.GetInt("soundOnOff") == 0) {
			if (AudioListener.pause) {
				AudioListener.pause = false;
			}
		} else {
			// Sound saved off stays off, and the button shows it.
			AudioListener.pause = true;
			soudnBttn.overrideSprite = soundBttnTexture[1];
		}

        LoadUI();
        
    
    }

    /// <summary>
    /// Chooses the transition from the stored area (0 main, 1 vehicle, anything else level) and
    /// from which panel currently has "throw" 1. The checks run in order, so an open warning or
    /// settings panel is closed before the main menu itself is considered; delay and forward apply
    /// only when no panel in that area is marked 1.
    /// </summary>
    public void LoadUI(float delay = 0, int forward =1)
    {
        if (PlayerPrefs.GetInt("UINumber") == 0)
        {
            if (_warningScreen[0].GetComponent<Animator>().GetInteger("throw")==1)
            { 
                // back from warning 
                StartCoroutine(panelSwap(_warningScreen[0].GetComponent<Animator>(), 2, 0.0f));
                StartCoroutine(panelSwap(mainMenu[0].GetComponent<Animator>(), 1, 1f));
            }
            else if (_setting[0].GetComponent<Animator>().GetInteger("throw") == 1)
            {
                // back from setting screen 
                StartCoroutine(panelSwap(_setting[0].GetComponent<Animator>(), 2, 0.0f));
                StartCoroutine(panelSwap(mainMenu[0].GetComponent<Animator>(), 1, 1f));
            }
                else if (mainMenu[0].GetComponent<Animator>().GetInteger("throw") == 1)
            {
                //to warning 
                StartCoroutine(panelSwap(_warningScreen[0].GetComponent<Animator>(), 1, 1f));
                StartCoroutine(panelSwap(mainMenu[0].GetComponent<Animator>(), 2, 0.0f));
            }
            else
            {
                StartCoroutine(panelSwap(mainMenu[0].GetComponent<Animator>(), forward, delay));
            }
        }
        else if (PlayerPrefs.GetInt("UINumber") == 1)
        {
            if (_garage[0].GetComponent<Animator>().GetInteger("throw") == 1)
            {
                garage(1);
                Debug.Log(0);
            }
            else if (_vehicleSlection[0].GetComponent<Animator>().GetInteger("throw") == 1)
            {
  
                //main menu choose car back
                setMenuNumber();
                // UINumber has just been set to 0, so the next Escape is handled as the main menu.
                vehicleBack();
                Debug.Log(1);
            }
            else
            {
                StartCoroutine(panelSwap(_vehicleSlection[0].GetComponent<Animator>(), forward, delay));
                Debug.Log(2);
            }
        }
        else 
        {
            if (_levelSelection[0].GetComponent<Animator>().GetInteger("throw") == 1)
            {
                // Stepping back from the level screen sets the area to 1, the vehicle screen.
                setMenuNumber(1);
                levelBack();
            }
            else
            {
                StartCoroutine(panelSwap(_levelSelection[0].GetComponent<Animator>(), forward, delay));
            }
        }
    }

    public void resetGame() 
    {
        // Order matters: the save is wiped first, so Start sees a first launch and reseeds the
        // defaults before the two screens reread PlayerPrefs. "UINumber" is removed too, so it
        // then reads as 0.
        PlayerPrefs.DeleteAll();
        Start();
        carSelection.ResetGame();
        levelselection.ResetGame();
        Debug.Log(PlayerPrefs.GetInt("UINumber"));
    }

    public void warning_cancel()
    {
        LoadUI(PlayerPrefs.GetInt("UINumber"),1);
        Debug.Log(PlayerPrefs.GetInt("UINumber"));
    }

	public void clickSound()
	{
	}

	public void Quit_app()
	{
        Application.Quit();
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Presses before _nextPanelTime are dropped, and a handled press blocks the next one
            // for 2 seconds.
            if (_nextPanelTime <= Time.time)
            {
                warning_cancel();
                _nextPanelTime = 2.0f + Time.time;
            }
        }
    
    }

	public void soundOnOff()
	{
		// Paused is stored as 1 with sprite 1, and playing as 0 with sprite 0, matching the check
		// in Start.
		AudioListener.pause = !AudioListener.pause;
		if(AudioListener.pause)
		{
			soudnBttn.overrideSprite = soundBttnTexture[1];
			PlayerPrefs.SetInt ("soundOnOff", 1);
		}
		else
		{
			soudnBttn.overrideSprite = soundBttnTexture[0];
			PlayerPrefs.SetInt ("soundOnOff", 0);
		}
	}

    public void play()
    {
        
            // The outgoing panel is sent away at once, and the incoming one arrives 2 seconds
            // later.
            StartCoroutine(panelSwap(mainMenu[0].GetComponent<Animator>(), 2, 0.0f));
            StartCoroutine(panelSwap(_vehicleSlection[0].GetComponent<Animator>(), 1, 2.0f));
            _nextPanelTime = 1.0f + Time.time;
    }

    public void vehicleBack()
    {
        StartCoroutine(panelSwap(_vehicleSlection[0].GetComponent<Animator>(), 2, 0.0f));
        StartCoroutine(panelSwap(mainMenu[0].GetComponent<Animator>(), 1, 0.0f));
        _nextPanelTime = 2.0f + Time.time;
    }

    public void vehiclePlay()
    {
        StartCoroutine(panelSwap(_vehicleSlection[0].GetComponent<Animator>(), 2, 0.0f));
        StartCoroutine(panelSwap(_levelSelection[0].GetComponent<Animator>(), 1, 0.5f));
        _nextPanelTime = 2.0f + Time.time;

    }

    public void loadingPanel()
    {
        StartCoroutine(panelSwap(_loadingScreen[0].GetComponent<Animator>(), 1, 1f));
        StartCoroutine(panelSwap(_levelSelection[0].GetComponent<Animator>(), 2, 0.0f));
    }

    /// <summary>
    /// Levels back.
    /// </summary>
    public void levelBack()
    {
        StartCoroutine(panelSwap(_levelSelection[0].GetComponent<Animator>(), 2, 0.0f));
        StartCoroutine(panelSwap(_vehicleSlection[0].GetComponent<Animator>(), 1, 1f));
        _nextPanelTime = 0.2f + Time.time;
    }

    /// <summary>
    /// i 0 opens the garage over the vehicle screen; any other value closes it and brings the
    /// vehicle screen back.
    /// </summary>
    public void garage(int i = 0)
    {
        if (i == 0)
        {
            StartCoroutine(panelSwap(_garage[0].GetComponent<Animator>(), 1, 2f));
            StartCoroutine(panelSwap(_vehicleSlection[0].GetComponent<Animator>(), 2, 0));
        }
        else 
        {
            StartCoroutine(panelSwap(_garage[0].GetComponent<Animator>(), 2, 0.0f));
            StartCoroutine(panelSwap(_vehicleSlection[0].GetComponent<Animator>(), 1, 1f));
        }
        _nextPanelTime = 2.0f + Time.time;
    }

    /// <summary>
    /// Same pattern for settings over the main menu.
    /// </summary>
    public void Setting(int i = 0)
    {
        Debug.Log("SEtting");
        if (i==0)
        { 
            StartCoroutine(panelSwap(_setting[0].GetComponent<Animator>(), 1, 2f));
            StartCoroutine(panelSwap(mainMenu[0].GetComponent<Animator>(), 2, 0));
        }
        else 
        {
            StartCoroutine(panelSwap(_setting[0].GetComponent<Animator>(), 2, 0.0f));
            StartCoroutine(panelSwap(mainMenu[0].GetComponent<Animator>(), 1, 1f));
        }
        _nextPanelTime = 3.0f + Time.time;
    }

    /// <summary>
    /// Coroutine that changes the Animator only after delay seconds, which staggers the paired
    /// calls in each transition.
    /// </summary>
    IEnumerator panelSwap(Animator anim, int i=0,float delay = 1.0f)
    {
        yield return new WaitForSeconds(delay);
        anim.SetInteger("throw", i);
    }

    /// <summary>
    /// Opens a fixed store web page in the browser.
    /// </summary>
    public void Moregames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");

    }

    /// <summary>
    /// The default 0 is the main menu area.
    /// </summary>
    public void setMenuNumber(int i = 0) 
    {
        PlayerPrefs.SetInt("UINumber", i);
    }

}
