/*
 * Fills the end-of-round and pause panel. updateLevelState(j) sets the title from TittleName[j]
 * and shows the buttons listed for state j. The states are 0 game win, 1 level completed, 2
 * failed, 3 time over and 4 pause, matching what GamePlay passes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelState : MonoBehaviour {
	public GamePlay gameplay ;
	[SerializeField]
	Text tittleText;
	[SerializeField]
	Text score;
	string[] TittleName = new  string[] {"GAME WIN", "LEVEL COMPLETED" , "LEVEL FAILED", "TIME OVER" ,"PAUSE"};
	public GameObject[] buttonList;
	public GameObject[] buttonPostion;
    public Transform[] parents;
	/// <summary>
	/// Row j lists buttonList indices for state j. State 1 shows button 3 where the others show 2,
	/// and pause shows button 5 where the others show 4.
	/// </summary>
	int[][] levelStateButtonList = new int[][]{
		new int[]{4,0,1,2},
		new int[]{4,0,1,3},
		new int[]{4,0,1,2},
		new int[]{4,0,1,2},	
        new int[]{5,0,1,2}
	};

	void Start () {
		
	}
	
	/// <summary>
	/// All buttons are hidden first, so none remain from the previous state. The first two listed
	/// buttons go under parents[0] and the rest under parents[1], and the i-th is moved to
	/// buttonPostion[i]; j must be 0 to 4.
	/// </summary>
	public void updateLevelState(int j = 0){
        tittleText.text = TittleName[j];
        for (int i = 0; i < buttonList.Length; i++)
        {
            buttonList[i].SetActive(false);
        }
        for (int i = 0; i < levelStateButtonList[j].Length; i++)
        {
            if(i< 2)
            {
                buttonList[levelStateButtonList[j][i]].transform.parent = parents[0];
            }
            else {
                buttonList[levelStateButtonList[j][i]].transform.parent = parents[1];
            }
            buttonList[levelStateButtonList[j][i]].SetActive(true);
            buttonList[levelStateButtonList[j][i]].transform.position = buttonPostion[i].transform.position;
		}
        transform.GetComponent<AnimationControl>()._animator();
    }
}
