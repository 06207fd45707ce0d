/*
 * Keeps its object across scene loads and resets "UINumber" to 0 on wake.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad (this.gameObject);
        PlayerPrefs.SetInt("UINumber", 0);
	}
	
	
}
