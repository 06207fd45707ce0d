using UnityEngine;

/// <summary>
/// Level clock: runs while GamePlay.GameStart is true, once GamePlay.loadGameAssets has set the
/// level's time.
/// </summary>
public class timer : MonoBehaviour {
	public static int currentLevel;
	public static float timeLeft;
	GamePlay gamePlay;
	bool timeUp;

	void Start () {
		gamePlay = GetComponent<GamePlay>();
		// loadGameAssets sets currentLevel with the level's time; until then the clock waits.
		currentLevel = 0;
		timeUp = false;
	}

	void Update () {
		if (!GamePlay.GameStart || currentLevel == 0) {
			return;
		}
		if (gamePlay.timeType == GamePlay.TimeType.timeIncrease) {
			timeLeft += Time.deltaTime;
			return;
		}
		if (timeLeft > 0) {
			timeLeft = Mathf.Clamp(timeLeft - Time.deltaTime, 0, timeLeft);
			timeUp = false;
		}
		// Offers more time once each time the clock reaches 0.
		if (timeLeft <= 0 && !timeUp) {
			timeUp = true;
			gamePlay.getMoreTimePanel();
		}
	}
}
