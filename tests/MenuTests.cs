/*
 * Checks the splash, the main menu panels, the back key, sound and volume, and car buying,
 * selection and upgrades by clicking their handlers through Menu and Do. Each test reads the
 * outcome from PlayerPrefs, AudioListener, the scene name or the text Shown prints for a panel.
 * Menu starts afresh each time, so a second call checks what the saved data brings back on the
 * next start.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashLoadsTheMainMenuAfterThreeAndAHalfSeconds()
	{
		// The splash gives way to the main menu between 3.4 and 3.6 s, with UINumber saved as 0.
		Play("wait 3.4");
		Assert.Equal("Splash", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("SceneLoader"));
		Assert.Equal(0, PlayerPrefs.GetInt("UINumber"));
	}

	[Fact]
	public void FirstRunWritesTheDefaultsOnce()
	{
		// A first start writes the defaults: car 1 owned and chosen, volume 0.5, sound flag 0. A
		// second start keeps the changed volume, so the defaults are not written again.
		Menu("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.Equal(1, PlayerPrefs.GetInt("car"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("VolumeLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("soundOnOff"));
		Assert.Equal("throw 1", Shown("MainMenuPanel"));
		PlayerPrefs.SetFloat("VolumeLevel", 0.8f);
		Menu();
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("VolumeLevel"));
	}

	[Fact]
	public void PanelsSwapAndQuitEndsTheGame()
	{
		// Each button swaps panels after its own delay. The store link prints an OpenURL line, and
		// Quit_app sets Engine.Quit.
		Menu("click MainMenuBttn_Click.play", "wait 2.1");
		Assert.Equal("throw 2", Shown("MainMenuPanel"));
		Assert.Equal("throw 1", Shown("VehicleSelectionPanel"));
		Do("click MainMenuBttn_Click.vehiclePlay", "wait 1");
		Assert.Equal("throw 1", Shown("LevelSelectionPanel"));
		Do("click MainMenuBttn_Click.levelBack", "click MainMenuBttn_Click.garage 0", "wait 2.1");
		Assert.Equal("throw 1", Shown("GaragePanel"));
		Do("click MainMenuBttn_Click.loadingPanel", "wait 1.1");
		Assert.Equal("throw 1", Shown("LoadingPanel"));
		Assert.Contains("OpenURL https://", Do("click MainMenuBttn_Click.Moregames"));
		Do("click MainMenuBttn_Click.Quit_app");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void BackKeyGoesBackAsLoadUISaysAtMostOncePerLockTime()
	{
		// The warning panel reads "throw 1" after the first and second presses and "throw 2" after
		// the third.
		Menu("key Escape", "wait 1.1");
		Assert.Equal("throw 1", Shown("WarningPanel"));
		Do("key Escape", "wait 1.1");
		Assert.Equal("throw 1", Shown("WarningPanel"));
		Do("key Escape", "wait 1.1");
		Assert.Equal("throw 2", Shown("WarningPanel"));
		Assert.Equal("throw 1", Shown("MainMenuPanel"));
		// From the settings panel, Escape leaves settings at "throw 2" and the main menu at "throw
		// 1".
		Do("click MainMenuBttn_Click.Setting 0", "wait 3.1", "key Escape", "wait 1.1");
		Assert.Equal("throw 2", Shown("SettingPanel"));
		Assert.Equal("throw 1", Shown("MainMenuPanel"));
		// The garage, opened from vehicle selection, goes back there. After another second a
		// further Escape reaches the main menu and UINumber returns to 0.
		Do("click MainMenuBttn_Click.play", "click MainMenuBttn_Click.setMenuNumber 1", "wait 2.1", "click MainMenuBttn_Click.garage 0", "wait 2.1", "key Escape", "wait 1.1");
		Assert.Equal("throw 2", Shown("GaragePanel"));
		Assert.Equal("throw 1", Shown("VehicleSelectionPanel"));
		Do("wait 1", "key Escape", "wait 0.1");
		Assert.Equal("throw 1", Shown("MainMenuPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("UINumber"));
		// The back key follows the saved UINumber. From 2 it opens vehicle selection and lowers
		// the value to 1.
		PlayerPrefs.SetInt("UINumber", 2);
		Do("click MainMenuBttn_Click.vehiclePlay", "wait 2.1", "key Escape", "wait 1.1");
		Assert.Equal("throw 1", Shown("VehicleSelectionPanel"));
		Assert.Equal(1, PlayerPrefs.GetInt("UINumber"));
	}

	[Fact]
	public void SoundButtonPausesAllSoundAndSavesIt()
	{
		// The sound button toggles AudioListener.pause and saves it as 1 or 0.
		Menu("click MainMenuBttn_Click.soundOnOff");
		Assert.True(AudioListener.pause);
		Assert.Equal("picture sound_off, on", Shown("SoundButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("soundOnOff"));
		Do("click MainMenuBttn_Click.soundOnOff");
		Assert.False(AudioListener.pause);
		Assert.Equal(0, PlayerPrefs.GetInt("soundOnOff"));
	}

	[Fact]
	public void SettingSlidersSetTheVolumeAndAreLoadedBack()
	{
		// Each slider sets AudioListener.volume, so the last one moved wins. Both slider values
		// come back on the next start.
		Menu("slide MusicSlider 0.3");
		Assert.Equal(0.3f, AudioListener.volume);
		Do("slide SfxSlider 0.7");
		Assert.Equal(0.7f, AudioListener.volume);
		Menu();
		Assert.Equal("slider 0.3", Shown("MusicSlider"));
		Assert.Equal("slider 0.7", Shown("SfxSlider"));
	}

	[Fact]
	public void CarSelectionShowsEachCarAndMovesTheCamera()
	{
		// Car 2 shows a lock, a price of 5000 and a buy button, and moves the camera past x 10.
		// Car 3 is the last, so Next goes off. Car 1 is owned, so it shows the garage button
		// instead.
		PlayerPrefs.SetInt("Coin", 1234);
		Menu("click CarSelection.right_bttn", "wait 1");
		Assert.Equal("on", Shown("Prev"));
		Assert.Equal("picture lock", Shown("LockIcon"));
		Assert.Equal("\"5000\"", Shown("CostText"));
		Assert.Equal("on", Shown("BuyButton"));
		Assert.Null(Shown("GarageButton"));
		Assert.Equal("picture car2", Shown("CarPicture"));
		Assert.Equal("\"1234\"", Shown("CoinText"));
		Assert.True(GameObject.Find("Main Camera").transform.position.x > 10f);
		Assert.InRange(GameObject.Find("Spec4").GetComponent<RectTransform>().sizeDelta.x, -80f, -40f);
		Do("click CarSelection.right_bttn");
		Assert.Equal("off", Shown("Next"));
		Do("click CarSelection.busselection 1");
		Assert.Equal("off", Shown("Prev"));
		Assert.Equal("picture lock (disabled)", Shown("LockIcon"));
		Assert.Equal("on", Shown("GarageButton"));
	}

	[Fact]
	public void BuyingTakesThePriceOrOpensTheStore()
	{
		// Buying car 2 takes 5000 (6000 → 1000). With only 1000 left, car 3 is not bought and the
		// store opens.
		PlayerPrefs.SetInt("Coin", 6000);
		Menu("click CarSelection.busselection 2", "click CarSelection.Buy_bttn");
		Assert.Equal(1000, Coins());
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.Equal("picture lock (disabled)", Shown("LockIcon"));
		Do("click CarSelection.busselection 3", "click CarSelection.Buy_bttn");
		Assert.Equal(1000, Coins());
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		Assert.NotNull(GameObject.Find("StorePanel"));
	}

	[Fact]
	public void DriveSavesOnlyAnOwnedCarAndRebuildsTheLevelButtons()
	{
		// Progress of 2 turns on buttons up to 3. Drive on car 3, which is not owned, leaves car 2
		// saved.
		PlayerPrefs.SetInt("car2", 1);
		PlayerPrefs.SetInt("Car2Level", 2);
		Menu("click CarSelection.busselection 2", "click CarSelection.Drive_bttn");
		Assert.Equal(2, PlayerPrefs.GetInt("car"));
		Assert.Equal("on", Shown("3_btn"));
		Assert.Equal("off", Shown("4_btn"));
		Do("click CarSelection.busselection 3", "click CarSelection.Drive_bttn");
		Assert.Equal(2, PlayerPrefs.GetInt("car"));
	}

	[Fact]
	public void GarageUpgradesArePaidFromThePriceTableWhileCoinsLast()
	{
		// The shope_2 click costs nothing. Shope_1 costs 1000, then 2000 and 3000 (8500 → 2500).
		// The fourth click would cost the 4000 now shown, so it is refused, and the notice clears
		// within 2.1 s.
		PlayerPrefs.SetInt("Coin", 8500);
		PlayerPrefs.SetInt("1_shope_2_1", 5);
		Menu("click Store.getData", "click Store.Mall shope_2");
		Assert.Equal(8500, Coins());
		Assert.Equal("\"1000\"", Shown("Price1"));
		Do("click Store.Mall shope_1");
		Assert.Equal(7500, Coins());
		Assert.Null(GameObject.Find("InsufficientCoins"));
		Do("click Store.Mall shope_1", "click Store.Mall shope_1", "click Store.Mall shope_1");
		Assert.Equal(2500, Coins());
		Assert.Equal(4, PlayerPrefs.GetInt("1_shope_1_1"));
		Assert.Equal("\"4000\"", Shown("Price1"));
		Assert.Equal("slider 4", Shown("Upgrade1"));
		Assert.NotNull(GameObject.Find("InsufficientCoins"));
		Do("wait 2.1");
		Assert.Null(GameObject.Find("InsufficientCoins"));
		PlayerPrefs.SetInt("1_shope_1_2", 4);
		Do("click Store.Mall shopeItem_2");
		Assert.Equal("slider 4", Shown("Upgrade1"));
	}

	[Fact]
	public void LevelButtonsFollowProgressAndLoadTheLevel()
	{
		// Progress 3 turns on buttons up to 4. Each page holds ten buttons, and loading button 5
		// while it is off is refused with a message.
		PlayerPrefs.SetInt("Car1Level", 3);
		Menu();
		Assert.Equal("on", Shown("4_btn"));
		Assert.Equal("off", Shown("5_btn"));
		Assert.Null(Shown("11_btn"));
		Do("click LevelSelection.right_bttn");
		Assert.Null(Shown("1_btn"));
		Assert.Equal("off", Shown("20_btn"));
		Do("click LevelSelection.left_bttn");
		Assert.Equal("on", Shown("1_btn"));
		Assert.Contains("5_btn is off", Do("click LevelSelection.levelLoad 5_btn", "wait 0.1"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Do("click LevelSelection.levelLoad 4_btn", "wait 0.1");
		Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void ResetWipesSavedDataAndWritesTheDefaultsAgain()
	{
		// Reset clears the coins and progress and writes car 1 back as owned.
		PlayerPrefs.SetInt("Coin", 999);
		PlayerPrefs.SetInt("Car1Level", 5);
		Menu("click MainMenuBttn_Click.resetGame");
		Assert.Equal(0, Coins());
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.Equal("\"0\"", Shown("CoinText"));
		Assert.Equal("off", Shown("2_btn"));
	}
}
