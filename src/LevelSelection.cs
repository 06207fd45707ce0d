/*
 * Runs a paged level-select screen whose buttons are the children of btnContainer, shown ten at a
 * time. Start unlocks buttons up to the progress saved for the car stored under "car", numbers
 * them from 1 and shows the first page. left_bttn and right_bttn switch between the pages that
 * start at 0 and 10. A button press stores the chosen level number and starts loading the "Level1"
 * scene once. ResetGame reruns Start so that a changed car or a cleared save takes effect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelSelection : MonoBehaviour
{

    public Image btnContainer;

    public float smooth;

    int LevelNumber = 0;

    public Sprite[] ExtraTexture;
    public static int LevelCompleted;
    public float minSwipeDistY;
    public float minSwipeDistX;
    private Vector2 startPos;
    int player_name;
    bool levelLoaded = false;
    AsyncOperation async = null;
   
    void Start()
    {
        levelLoaded = false;
        LevelNumber = 0;
        player_name = PlayerPrefs.GetInt("car");
        int stars = 0;
      

        // Starts at 1, so the first level stays playable whatever the saved progress.
        for (int i = 1; i < btnContainer.transform.childCount; i++) {
        
            btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = false;
        }

        if (player_name == 1)
        {
            // Unlocks children 0 up to the saved value inclusive; for example, Car2Level 3 enables
            // levels 1 to 4. The saved value must be below childCount, and cars other than 1 to 3
            // fall back to "LevelCompleted".
            for (int player1 = 0; player1 <= PlayerPrefs.GetInt("Car1Level"); player1++)
            {
                btnContainer.gameObject.transform.GetChild(player1).GetComponent<Button>().interactable = true;
            }
        }
        else if (player_name == 2)
        {
            for (int player1 = 0; player1 <= PlayerPrefs.GetInt("Car2Level"); player1++)
            {
                btnContainer.gameObject.transform.GetChild(player1).GetComponent<Button>().interactable = true;
            }
        }
        else if (player_name == 3)
        {
            for (int player1 = 0; player1 <= PlayerPrefs.GetInt("Car3Level"); player1++)
            {
                btnContainer.gameObject.transform.GetChild(player1).GetComponent<Button>().interactable = true;
            }
        }
        else 
        {
            for (int player1 = 0; player1 <= PlayerPrefs.GetInt("LevelCompleted"); player1++) 
            {
                btnContainer.gameObject.transform.GetChild(player1).GetComponent<Button>().interactable = true;
            }
        }
        for (int i = 0; i < btnContainer.gameObject.transform.childCount; i++)
        {
            if (stars == 4)
            {
                stars = 0;
            }
            else
            {
                stars++;
            }
           

            if (i >= 10)
            {
                btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(false);
            }
            // Each button's first child holds its label text, numbered from 1.
            btnContainer.gameObject.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = string.Empty + (i + 1);

        }
        
        if (PlayerPrefs.GetInt("soundOnOff") == 0) {
			if (AudioListener.pause) {
				AudioListener.pause = false;
			}
		}

        levelBttn();

    }

    /// <summary>
    /// Hides every button, then shows the ten starting at LevelNumber; level 1 also shows indices
    /// below 10, and level 2 shows every index from 10 up. The container needs at least LevelNumber
    /// + 10 children.
    /// </summary>
    void levelBttn(int level=0)
    {
        for (int i = 0; i < btnContainer.gameObject.transform.childCount; i++)
        {
            btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(false);

            if (level == 1 && i < 10)
            {
                btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(true);
            }
            else if (level == 2 && i >= 10)
            {
                btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(true);
            }
        }

        for (int i = LevelNumber; i < LevelNumber + 10; i++)
        {
            btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    public void levelLoad(BaseEventData eventData)
    {

        if (eventData.selectedObject == null)
            return;

        // The level number is the part of the button's name before the first underscore, so
        // "7_Button" gives 7; a name without a leading number makes int.Parse throw.
        string buttonName = eventData.selectedObject.name;
        string[] nameParts = buttonName.Split('_');
        int selectedLevel = int.Parse(nameParts[0]);
        PlayerPrefs.SetInt("CurrentLevel", selectedLevel);
       
        // The coroutine sets levelLoaded before its first yield, so later presses are ignored once
        // loading starts.
        if (!levelLoaded)
        {
            StartCoroutine(waitForPanelOff());

        }



    }


    IEnumerator waitForPanelOff()
    {
        levelLoaded = true;
        bl_SceneLoader loader = (bl_SceneLoader)FindObjectOfType(typeof(bl_SceneLoader));
        // The scene name is fixed; the chosen level is recorded only in "CurrentLevel".
        loader.LoadLevel("Level1");
        yield return new WaitForSeconds(3.0f);
    }

    void changeStat()
    { }

    /// <summary>
    /// Buttons the left.
    /// </summary>
    public void left_bttn()
    {
        // LevelNumber only takes 0 or 10, so there are two pages.
        if (LevelNumber > 0)
        {
            LevelNumber -= 10;
            levelBttn(1);
            Debug.Log("left_bttn");
        }
    }

    /// <summary>
    /// Buttons the right.
    /// </summary>
    public void right_bttn()
    {
        if (LevelNumber < 10)
        {

            LevelNumber += 10;
            levelBttn(2);
            Debug.Log("right_bttn");
        }
    }

    public void LevelSelection_Back()
    {
        Debug.Log("Load Velect Selection Screen");

    }

    public void ResetGame()
    {
        // Also resets the page and allows a new level load to start.
        Start();
    }
}
