/*
 * Plays whole levels through the GameTest helpers: each test seeds PlayerPrefs, starts the game
 * with Level or Menu, sends further commands with Do, and reads the outcome from scene objects,
 * the printed log, Shown and the saved coins. Level begins again from Game.Start, so one test can
 * call it twice and check a second case against the data the first one saved. Most waits sit just
 * before and just after a deadline, so a moved timing fails an assertion.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void LevelStartsAfterTheCountdownWithPlaneZoneCheckpointsAndClock()
	{
		// Progress is set here by hand instead of through Level, because Level waits out the whole
		// countdown and this test reads the countdown while it runs.
		PlayerPrefs.SetInt("Car1Level", 1);
		// The countdown reads "2" at 1.2 s, "GO!" at 3.2 s, and is gone at 4.2 s, which is why
		// Level waits 5 seconds.
		string log = Menu("click LevelSelection.levelLoad 2_btn", "wait 1.2");
		Assert.Equal("\"2\"", Shown("CountdownText"));
		Do("wait 2");
		Assert.Equal("\"GO!\"", Shown("CountdownText"));
		log += Do("wait 1");
		Assert.Null(Shown("CountdownText"));
		// Both markers carry the level number, so level 2 places the plane prefab on Start2 and
		// the landing zone on Landing2.
		Assert.Equal(GameObject.Find("Start2").transform.position, GameObject.Find("Plane1(Clone)").transform.position);
		Assert.Equal(GameObject.Find("Landing2").transform.position, GameObject.Find("LandingZone").transform.position);
		Assert.NotNull(GameObject.Find("Props2(Clone)"));
		Assert.Equal("\"4\"", Shown("CheckpointText"));
		Assert.Equal("\"100 %\"", Shown("HealthText"));
		Assert.Equal("\"0\"", Shown("AltitudeText"));
		// Level 2 starts with four checkpoints, full health and between 71 and 72 seconds on the
		// clock.
		Assert.InRange(timer.timeLeft, 71f, 72f);
		Assert.Null(GameObject.Find("Tutorial"));
		Assert.Contains("HandleInterstitialLoaded", log);
	}

	[Fact]
	public void TutorialShowsOnLevelOneUntilHiddenMoreThanFiveTimes()
	{
		// Level 1 is the only level that shows the tutorial. Hiding it brings up the controls.
		Level(1);
		Assert.NotNull(GameObject.Find("Tutorial"));
		Do("click GamePlay.hideTutorial");
		Assert.Null(GameObject.Find("Tutorial"));
		Assert.NotNull(GameObject.Find("Controls"));
		// A count of 6 is more than five hides, so the next start of level 1 skips the tutorial.
		PlayerPrefs.SetInt("UIcheck", 6);
		Level(1);
		Assert.Null(GameObject.Find("Tutorial"));
	}

	[Fact]
	public void CheckpointGivesCoinsOnce()
	{
		// One checkpoint pays 100 coins, plays the coin sound and lowers the count from 3 to 2.
		string log = Level(1, "trigger Task1 Plane1");
		Assert.Contains("sound: coin_gain", log);
		Assert.Equal(100, Coins());
		Assert.Equal("\"2\"", Shown("CheckpointText"));
		Assert.Equal("\"+ 100\"", Shown("CoinAmount"));
		Assert.Null(GameObject.Find("Ring1"));
		// GameObject.Find skips inactive objects, so the deactivated mark has to be read through
		// Engine.Objects.
		Assert.False(Engine.Objects(true).First(o => o.name == "Task1_mark").activeSelf);
		// Triggering the same checkpoint again is refused, and the coins stay at 100.
		Assert.Contains("not active", Do("trigger Task1 Plane1"));
		Assert.Equal(100, Coins());
	}

	[Fact]
	public void LandingWithEveryCheckpointCompletesTheLevel()
	{
		// The title is still empty 1.9 s after landing and shows "LEVEL COMPLETED" at 2.1 s.
		Level(1, "trigger Task1 Plane1", "trigger Task2 Plane1", "trigger Task3 Plane1", "trigger ParkingTrigger Plane1", "wait 1.9");
		Assert.Null(Title());
		Do("wait 0.2");
		Assert.Equal("\"LEVEL COMPLETED\"", Title());
		// Level(1) leaves progress at 0, and winning raises it to 1, the level just finished.
		Assert.Equal(1, PlayerPrefs.GetInt("Car1Level"));
		// The coins start at 0 and end at 600.
		Assert.Equal(300 + 100 + 200, Coins());
		Assert.StartsWith("\"Time : ", Shown("score_txt"));
		Assert.Equal("on", Shown("NextButton"));
	}

	[Fact]
	public void LandingWithCheckpointsLeftFailsAndMovingDoesNotPark()
	{
		// While the throttle is up, 3 seconds on the parking trigger do nothing. With the throttle
		// at 0, 2.1 s later the level fails because no checkpoint was taken.
		Level(1, "slide ThrottleSlider 1", "wait 0.1", "trigger ParkingTrigger Plane1", "wait 3");
		Assert.Null(Title());
		Do("slide ThrottleSlider 0", "wait 2.1");
		Assert.Equal("\"LEVEL FAILED\"", Title());
		Assert.Null(GameObject.Find("LandingZone"));
	}

	[Fact]
	public void CrashFailsTheLevel()
	{
		// Hitting the tower fails level 3 at once and pays 50 coins. After 1.1 s, score_txt
		// switches from the time to the coins.
		string log = Level(3, "trigger Tower Plane1");
		Assert.Equal("\"LEVEL FAILED\"", Title());
		Assert.Equal(50, Coins());
		Assert.NotNull(GameObject.Find("CrashParticles(Clone)"));
		Assert.Contains("The phone vibrates", log);
		Assert.Contains("engine sound off", log);
		Assert.StartsWith("\"Time : ", Shown("score_txt"));
		Do("wait 1.1");
		Assert.Equal("\"Coin : 50\"", Shown("score_txt"));
		Level(3, "trigger Sea Plane1");
		Assert.Equal("\"LEVEL FAILED\"", Title());
	}

	[Fact]
	public void HardImpactCostsCoinsAndFailsHalfASecondLaterOncePerTwoSeconds()
	{
		PlayerPrefs.SetInt("Coin", 100);
		// Of the two hits, 5 and 30, only 20 coins are taken in all, from 100 down to 80. The fail
		// follows within 0.6 s.
		string log = Level(3, "hit Building Plane1 5", "hit Building Plane1 30");
		Assert.Contains("sound: impact", log);
		Assert.Equal(80, Coins());
		Assert.Null(Title());
		Do("wait 0.6");
		Assert.Equal("\"LEVEL FAILED\"", Title());
		// A hit of 10 leaves the level running while 21 fails it, so the hard-impact threshold
		// lies between them.
		Level(3, "hit Tower Plane1 10");
		Assert.Null(Title());
		Do("hit Tower Plane1 21", "wait 0.6");
		Assert.Equal("\"LEVEL FAILED\"", Title());
	}

	[Fact]
	public void OutOfBoundsFailsTheLevelOnce()
	{
		PlayerPrefs.SetInt("Coin", 100);
		// Outside the bounds, the level fails between 4 and 7 seconds. The coins are 100 − 20 + 50
		// = 130, and six more seconds add nothing.
		string log = Level(3, "move Plane1 4000 50 0", "wait 4");
		Assert.Null(Title());
		log += Do("wait 3");
		Assert.Equal("\"LEVEL FAILED\"", Title());
		Assert.Equal(100 - 20 + 50, Coins());
		Do("wait 6");
		Assert.Equal(130, Coins());
	}

	[Fact]
	public void ClockRunsOutIntoTheExtraTimeOffer()
	{
		PlayerPrefs.SetInt("Coin", 250);
		// The offer appears between 70 and 71.5 s and stops time. Taking it costs 100 (250 → 150).
		// With only 50 coins, 72 s ends straight in "TIME OVER".
		Level(3, "wait 70");
		Assert.Null(GameObject.Find("ExtraTime"));
		Do("wait 1.5");
		Assert.NotNull(GameObject.Find("ExtraTime"));
		Assert.Equal(0f, Time.timeScale);
		Do("click GamePlay.getMoreTime", "wait 29");
		Assert.Equal(150, Coins());
		Assert.Null(GameObject.Find("ExtraTime"));
		Do("wait 1.1", "click GamePlay.cancelMoreTime");
		Assert.Equal("\"TIME OVER\"", Title());
		PlayerPrefs.SetInt("Coin", 50);
		Level(3, "wait 72");
		Assert.Equal("\"TIME OVER\"", Title());
	}

	[Fact]
	public void ExtraLifeCostsCoinsAndHealthStaysWithinRange()
	{
		PlayerPrefs.SetInt("Coin", 300);
		// With 300 coins, an extra life costs 100 and leaves health at 100 %. Refusing it fails
		// the level.
		Level(3, "click GamePlay.getMoreLife", "wait 0.6");
		Assert.Equal(200, Coins());
		Assert.Equal("\"100 %\"", Shown("HealthText"));
		Do("click GamePlay.cancelMoreLife");
		Assert.Equal("\"LEVEL FAILED\"", Title());
	}

	[Fact]
	public void BackKeyPausesAndPlaysOn()
	{
		// Escape pauses: time and audio stop and the throttle slider is hidden. A second Escape,
		// or the Resume button, undoes all three.
		Level(3, "key Escape");
		Assert.Equal("\"PAUSE\"", Title());
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Null(GameObject.Find("ThrottleSlider"));
		Do("key Escape");
		Assert.Null(Title());
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.NotNull(GameObject.Find("ThrottleSlider"));
		Do("key Escape", "click GamePlay.Resume");
		Assert.NotNull(GameObject.Find("ThrottleSlider"));
	}

	[Fact]
	public void EndScreenButtonsLoadTheNextLevelOrTheMenu()
	{
		// Next from level 3 saves level 4 and loads the scene Level1. Retry reloads level 4, which
		// shows as Props4.
		Level(3, "click GamePlay.Next", "wait 0.1");
		Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal("Level1", Application.loadedLevelName);
		Do("wait 5", "click GamePlay.Retry", "wait 5");
		Assert.NotNull(GameObject.Find("Props4(Clone)"));
		Do("click GamePlay.Level", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Do("wait 0.1");
		Assert.Equal("throw 1", Shown("LevelSelectionPanel"));
		Level(3, "click GamePlay.Menu", "wait 0.2");
		Assert.Equal("throw 1", Shown("MainMenuPanel"));
	}

	[Fact]
	public void ControlsDriveThePlane()
	{
		// AccDown sets the throttle to 1 in both the input component and the AeroplaneController.
		// Later presses set the throttle to −0.5 and the air brakes on.
		Level(3, "click Mcontroll.AccDown", "wait 0.1");
		var plane = GameObject.Find("Plane1(Clone)").GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneUserControl4Axis>();
		Assert.Equal(1f, plane._Throttle);
		Assert.Equal(1f, plane.GetComponent<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>().Throttle);
		Do("click Mcontroll.RevDown", "click Mcontroll.AccDown", "click Mcontroll.BrakeDown", "click Mcontroll.LeftDown");
		Assert.Equal(-0.5f, plane._Throttle);
		Assert.True(plane._AirBrakes);
		// The joystick sets roll and pitch directly, overriding the roll button, and BrakeUp
		// releases the air brakes.
		Do("click Mcontroll.BrakeUp", "click Mcontroll.RightDown", "joystick 0.5 -0.4");
		Assert.False(plane._AirBrakes);
		Assert.Equal(0.5f, plane._Roll);
		Assert.Equal(-0.4f, plane._pitch);
		Do("joystick 0 0", "slide ThrottleSlider 0.8", "wait 1");
		Assert.Equal(0f, plane._Roll);
		Assert.Equal(0.8f, plane._Throttle);
		Assert.NotEqual(Quaternion.identity.z, GameObject.Find("SpeedoNeedle").transform.rotation.z);
		// At height 6 the control swap button is off. Back at height 2 it is on again.
		Do("move Plane1 0 6 0", "wait 0.2");
		Assert.Equal("off", Shown("ControlSwap"));
		Do("move Plane1 0 2 0", "wait 0.2");
		Assert.Equal("on", Shown("ControlSwap"));
	}

	[Fact]
	public void MiniMapButtonHidesAndShowsTheMap()
	{
		// Each click toggles the minimap, and the button label changes between "+" and "-".
		Level(3, "click GamePlay.hideMiniMap");
		Assert.Null(GameObject.Find("MiniMap"));
		Assert.Equal("\"+\"", Shown("Text"));
		Do("click GamePlay.hideMiniMap");
		Assert.NotNull(GameObject.Find("MiniMap"));
		Assert.Equal("\"-\"", Shown("Text"));
	}

	[Fact]
	public void EachShownAdSwitchesTheNetwork()
	{
		// Each shown ad flips ADname. Pausing shows one, and so does the fail screen after the
		// crash.
		Level(3, "key Escape");
		Assert.Equal("NetworkA", PlayerPrefs.GetString("ADname"));
		Do("key Escape", "key Escape");
		Assert.Equal("NetworkB", PlayerPrefs.GetString("ADname"));
		Do("key Escape", "trigger Tower Plane1");
		Assert.Equal("NetworkA", PlayerPrefs.GetString("ADname"));
	}

	[Fact]
	public void ScenePiecesRun()
	{
		// After one second the grid holds 16 children and the truck has moved. Leaving the truck
		// stops it, and a new trigger starts it again.
		Level(3, "wait 1");
		Assert.Equal(16, GameObject.Find("Grid").transform.childCount);
		Transform truck = GameObject.Find("Truck").transform;
		Assert.NotEqual(0f, truck.position.x + truck.position.z);
		Do("leave Truck Plane1");
		Vector3 stopped = truck.position;
		Do("wait 1");
		Assert.Equal(stopped, truck.position);
		Do("trigger Truck Plane1", "wait 0.5");
		Assert.NotEqual(stopped, truck.position);
		Material billboard = GameObject.Find("Billboard").GetComponent<Renderer>().material;
		Texture shown = billboard.mainTexture;
		// Within 0.34 s the billboard shows another texture, and the water has scrolled its offset
		// negative.
		Do("wait 0.34");
		Assert.NotSame(shown, billboard.mainTexture);
		Assert.True(GameObject.Find("Water").GetComponent<Renderer>().material.mainTextureOffset.x < 0);
		Do("click MobileBttn.forwardBttnpressed");
		Assert.Equal(1f, GameObject.Find("ForwardMark").transform.position.x);
		// Fading out takes the plane's alpha to 0 within 0.6 s.
		Do("click CarGameplay._fadeObjectInOut true", "wait 0.6");
		Assert.Equal(0f, GameObject.Find("Plane1(Clone)").GetComponent<Renderer>().material.color.a);
		Menu();
		Assert.StartsWith("picture ad", Shown("AdImage"));
	}
}
