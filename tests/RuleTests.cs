/*
 * Checks the limits behind coins, scores, unlocking, prices and the clock, each test seeding
 * PlayerPrefs before starting a level or the menu.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: coins, scores, unlocking, prices, the clock and their guards.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void CoinsStayWithinZeroAndTheCap()
	{
		// Coins are clamped at 0 and at 500000, and a spend from 0 is refused with a message.
		PlayerPrefs.SetInt("Coin", 10);
		Level(3, "click GamePlay.coinCollect -20");
		Assert.Equal(0, Coins());
		Assert.Contains("Can't update Coin", Do("click GamePlay.coinCollect -20"));
		Assert.Equal(0, Coins());
		PlayerPrefs.SetInt("Coin", 499950);
		Assert.Contains("sound: coin_gain", Do("click GamePlay.coinCollect 100"));
		Assert.Equal(500000, Coins());
	}

	[Fact]
	public void WinScoreCountsCheckpointsHealthAndTimeLeft()
	{
		// The win score is 300 + 100 × 10 + whole seconds left × 10. A crash after one checkpoint
		// scores 100.
		Level(1, "trigger Task1 Plane1", "trigger Task2 Plane1", "trigger Task3 Plane1", "trigger ParkingTrigger Plane1", "wait 2.1");
		Assert.Equal(300 + 100 * 10 + (int)timer.timeLeft * 10, PlayerPrefs.GetInt("TotalScore"));
		PlayerPrefs.SetInt("TotalScore", 0);
		Level(1, "trigger Task1 Plane1", "trigger Tower Plane1");
		Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void OnlyTheNewestLevelUnlocksTheNextAndLevelTwentyWinsTheGame()
	{
		// Winning an older level leaves progress at 2. Winning level 20 shows "GAME WIN" and keeps
		// progress at 19.
		PlayerPrefs.SetInt("Car1Level", 2);
		Level(1, "trigger Task1 Plane1", "trigger Task2 Plane1", "trigger Task3 Plane1", "trigger ParkingTrigger Plane1", "wait 2.1");
		Assert.Equal(2, PlayerPrefs.GetInt("Car1Level"));
		PlayerPrefs.SetInt("Car1Level", 19);
		Level(20);
		for (int i = 1; i <= 6; i++) Do("trigger Task" + i + " Plane1");
		Do("trigger ParkingTrigger Plane1", "wait 2.1");
		Assert.Equal("\"GAME WIN\"", Title());
		Assert.Equal(19, PlayerPrefs.GetInt("Car1Level"));
	}

	[Fact]
	public void EachCarHasItsOwnProgressClockAndUpgradePrices()
	{
		// Car 2 at upgrade 3 prices Price1 at 7000 and Price2 at 3000. Its level 6 gives 76 to 77
		// seconds.
		PlayerPrefs.SetInt("car2", 1);
		PlayerPrefs.SetInt("Car2Level", 5);
		PlayerPrefs.SetInt("2_shope_1_1", 3);
		Menu("click CarSelection.busselection 2", "click CarSelection.Drive_bttn", "click Store.getData");
		Assert.Equal("\"7000\"", Shown("Price1"));
		Assert.Equal("\"3000\"", Shown("Price2"));
		Do("click LevelSelection.levelLoad 6_btn", "wait 5");
		Assert.NotNull(GameObject.Find("Plane2(Clone)"));
		Assert.InRange(timer.timeLeft, 76f, 77f);
	}

	[Fact]
	public void UnknownCarFallsBackToTheSharedProgress()
	{
		// With no car saved, the buttons follow LevelCompleted: progress 2 turns on buttons up to
		// 3.
		PlayerPrefs.SetString("_isLoginOnce", "True");
		PlayerPrefs.SetInt("LevelCompleted", 2);
		Menu();
		Assert.Equal("on", Shown("3_btn"));
		Assert.Equal("off", Shown("4_btn"));
	}

	[Fact]
	public void SavedSoundStateAppliesInTheLevel()
	{
		PlayerPrefs.SetInt("soundOnOff", 1);
		PlayerPrefs.SetString("_isLoginOnce", "True");
		PlayerPrefs.SetInt("car", 1);
		Level(3);
		Assert.True(AudioListener.pause);
		Do("key Escape", "key Escape");
		Assert.True(AudioListener.pause);
		PlayerPrefs.SetInt("soundOnOff", 0);
		Level(3);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void BackKeyWaitsForTheCountdownAndOffersCostNothingOnceTheLevelIsOver()
	{
		// Escape during the countdown is ignored. After the crash pays 50, both offers and Escape
		// leave the coins at 550.
		PlayerPrefs.SetInt("Coin", 500);
		PlayerPrefs.SetInt("Car1Level", 2);
		Menu("click LevelSelection.levelLoad 3_btn", "wait 2", "key Escape");
		Assert.Null(Title());
		Do("wait 3", "trigger Tower Plane1", "click GamePlay.getMoreLife", "click GamePlay.getMoreTime", "key Escape");
		Assert.Equal(550, Coins());
		Assert.Equal("\"LEVEL FAILED\"", Title());
	}
}
