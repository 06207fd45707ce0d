using UnityEngine;

public class RandomAd : MonoBehaviour {
	public Sprite[] AdList;
	public static int AdNumber;
	public static bool AdLoaded;
	int randomNumber,nextValue;
	bool newValue=false;

	// Use this for initialization
	void Start () {
		// AdLoaded is static, so one pick per reset is shared by every RandomAd.
		AdLoaded=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(AdLoaded==false){
			loadAd();
		}
	}

	void loadAd(){
		// The integer Range excludes the maximum, so the pick is 0 to Length-1.
		AdNumber = Random.Range(0,AdList.Length);
		this.gameObject.GetComponent<UnityEngine.UI.Image> ().overrideSprite = AdList [AdNumber];
		AdLoaded = true;
	}
}
