/*
 * Upgrade shop that keeps one level per vehicle, shop and item in PlayerPrefs under
 * "{player}_shope_{shop}_{item}", and the coin balance under "Coin". getData loads the levels for
 * CarSelection.carNumber into the sliders and shows each next price. Mall parses the clicked
 * object's name to select a shop or item, or to buy a level. A purchase subtracts the price,
 * raises the level and saves both, and a shortfall shows a message for 2 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 
using UnityEngine.EventSystems;

public class Store : MonoBehaviour {
	[SerializeField] private Slider[] currentItemLevel;
	[SerializeField] private Button[] shopButton;
	private int[] shope,shopeItem,itemType;
	/// <summary>
	/// Shop and item numbers are 1-based, so array lookups subtract 1.
	/// </summary>
	private int currentItemType, currentShope=1, currentItem = 1, currentPlayer=1,totalCoins;
	[SerializeField] private Text TotalCoin;
	/// <summary>
	/// One row per vehicle (carNumber 1–3), indexed by current level minus 1; for example, vehicle
	/// 2 at level 3 pays 7000.
	/// </summary>
	private int[][] priceList = new int[][]{
		new int[]{
			1000,2000,3000,4000,5000
		},
		new int[]{
			3000,5000,7000,9000,11000
		},
		new int[]{
			5000,8000,11000,14000,17000
		
		}};

	[SerializeField] private GameObject InsufficentMessage ;
	[SerializeField] private Text[] updatePrice;

	// Use this for initialization
	void Start () {
		// The balance defaults to 0 when "Coin" has never been saved.
		totalCoins = PlayerPrefs.GetInt ("Coin");
		TotalCoin.text = totalCoins + "";
	}

	public void getData(){
		UpdateCoinText ();
		currentPlayer = CarSelection.carNumber;
		Debug.Log (currentPlayer + " currentPlayer");
		for (int i = 0; i < currentItemLevel.Length; i++) {
			// Loads item 1's level for shop i+1; the price lookup below needs that stored level to
			// be between 1 and 5.
			currentItemLevel[i].value = (float)PlayerPrefs.GetInt (currentPlayer + "_shope_" + (i + 1) + "_" + (1));
			updatePrice [i].text = priceList[currentPlayer-1][(int)currentItemLevel [i].value-1] + "";


		}
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void resetCurrentPlayerShop(){
		currentShope = 1;
	}

	public void Mall(BaseEventData bad){
		if (bad.selectedObject == null) {
			return;
		}
		string name = bad.selectedObject.name;
		// A name such as "shope_2" gives the kind "shope" and the index 2.
		string[] n = name.Split ('_');
		int index=int.Parse(n[1]);
		if(n[0]=="shope"){
			currentShope=index;
			currentItemLevel [currentShope - 1].value=(float)PlayerPrefs.GetInt (currentPlayer + "_shope_" + currentShope + "_" + 1);
			// Level 5 is the top of the price table: nothing more to buy.
			if (currentItemLevel [currentShope - 1].value >= priceList[currentPlayer-1].Length) {
				return;
			}
			// The break ends this loop after its first pass, so each click buys at most one level;
			// with an empty shopButton array, nothing is bought.
			for(int i=1;i<=shopButton.Length;i++){


				// Example: vehicle 1 at level 2 costs 2000, so 2500 coins become 500, the level
				// becomes 3 and the price text then shows 3000.
				if(priceList[currentPlayer-1][(int)currentItemLevel [currentShope - 1].value-1]<=totalCoins){
					
					//Update Totalcoin value with new value;
					totalCoins=totalCoins-priceList[currentPlayer-1][(int)currentItemLevel [currentShope - 1].value-1];
					PlayerPrefs.SetInt("Coin",totalCoins);
					TotalCoin.text = totalCoins + "";

					currentItemLevel [currentShope - 1].value += 1;
					currentItemType = (int)currentItemLevel [currentShope-1].value;
					PlayerPrefs.SetInt (currentPlayer + "_shope_" + currentShope + "_" + currentItem, currentItemType);
					updatePrice [currentShope - 1].text = priceList[currentPlayer-1][(int)currentItemLevel [currentShope - 1].value-1] + "";
				}

				else {
					Debug.Log("You have insufficent coin");
					StartCoroutine(messageState(InsufficentMessage));
				}

				// One level a click.
				break;
			}

		}
		else if(n[0]=="shopeItem"){
			currentItem=index;
			// Selecting an item loads that item's stored level into the current shop's slider.
			currentItemLevel [currentShope - 1].value=(float)PlayerPrefs.GetInt (currentPlayer + "_shope_" + currentShope + "_" + currentItem);

			Debug.Log (currentShope + "_" + currentItem);
		
		}
		else if(currentItem>=1 && PlayerPrefs.GetInt (currentPlayer + "_shope_" + currentShope + "_" + (currentItem-1))>4){
			currentItemLevel [currentShope - 1].value ++;
			currentItemType = (int)currentItemLevel [currentShope-1].value;
			PlayerPrefs.SetInt (currentPlayer + "_shope_" + currentShope + "_" + currentItem, currentItemType);
		}
		else if(currentItem==1)
		{
			
			// Buys a level of item 1 with coins in the same way as the shope branch, but without
			// the top-level check.
			if(priceList[currentPlayer-1][(int)currentItemLevel [currentShope - 1].value-1]<=totalCoins){

				//Update Totalcoin value with new value;
				totalCoins=totalCoins-priceList[currentPlayer-1][(int)currentItemLevel [currentShope - 1].value-1];
				PlayerPrefs.SetInt("Coin",totalCoins);
				TotalCoin.text = totalCoins + "";

				currentItemLevel [currentShope - 1].value += 1;
				currentItemType = (int)currentItemLevel [currentShope-1].value;
				PlayerPrefs.SetInt (currentPlayer + "_shope_" + currentShope + "_" + currentItem, currentItemType);
				updatePrice [currentShope - 1].text = priceList[currentPlayer-1][(int)currentItemLevel [currentShope - 1].value-1] + "";
			}else {
				Debug.Log("You have insufficent coin");
				StartCoroutine(messageState(InsufficentMessage));
			}

		}
		else {
			Debug.Log("First upgrade " + (currentItem-1));
		}
		

	}

	public void UpdateCoinText(){
		// Rereads the balance so that coins changed elsewhere appear here.
		totalCoins = PlayerPrefs.GetInt ("Coin");
		TotalCoin.text = totalCoins + "";
	}

	IEnumerator messageState(GameObject message){

		// Each call hides the message 2 s after its own start, so overlapping calls can hide it
		// early.
		message.SetActive (true);
		yield return new WaitForSeconds (2f);
		message.SetActive (false);
		}
}
