/*
 * Drives the result scenes through Run command scripts and checks the money, unlocks, current
 * level and save string left behind. A full session plays level one to the destination, theory
 * cases check the payout per level, and further cases cover replaying an early level, online
 * saving to Idnet, and the result-screen buttons. Each case sets the static game state first,
 * because the scenes read it when they load.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
	[Fact]
	public void SampleSessionEndsWithLevelOnePaidAndLevelTwoOpen()
	{
		// helpDisplayed is cleared before the run, so the assert below expects the help panel
		// hidden only after CloseHelp is clicked.
		multitouch.helpDisplayed = false;
		Run("load Menu", "click PlayLocal", "click LoadLevel 1", "click PlayButton", "click CloseHelp", "hold UpArrow", "frames 50");
		Assert.False(Host.Find("help").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Get<JControlledCar>("truck1(Clone)").rearLeft.motorTorque > 0);
		// show returns the state text that the next two asserts match: the levelcomplete scene,
		// 1000 paid for level one, and the local save string.
		string shown = Run("hit Destination truck1(Clone)", "show");
		Assert.StartsWith("scene levelcomplete money 1000 unlocks 2 level 2", shown);
		Assert.Contains("localsave=1000,2,0,0,0,0,", shown);
		// A replay after the win is paid and unlocked as the same level.
		Assert.StartsWith("scene levelcomplete money 2000 unlocks 2 level 2", Run("click ReplayButton", "hit Destination truck1(Clone)", "show"));
	}

	[Theory]
	[InlineData(1, 1000, 2, 2)]
	[InlineData(9, 12500, 10, 10)]
	[InlineData(10, 15000, 10, 10)]
	public void LevelCompletePaysByLevelAndUnlocksTheNext(int level, int pay, int unlocks, int next)
	{
		// Money starts at 100, so the payout shows as the difference: level 9 pays 12500, leaving
		// 12600 and a save of "12600,10,0,0,0,0,".
		MenuScript_Ram.money = 100;
		// Level 10 is the top level, so its unlocks and next level both stay at 10.
		PlayerPrefs.SetInt("mc_unlocks", MenuScript_Ram.mc_unlocks = level);
		JControlledCar.currentlevel = level;
		Run("load levelcomplete", "frames 100");
		Assert.Equal(100 + pay, MenuScript_Ram.money);
		Assert.Equal(unlocks, MenuScript_Ram.mc_unlocks);
		Assert.Equal(next, JControlledCar.currentlevel);
		Assert.Equal("$ " + pay, Get<UnityEngine.UI.Text>("tripMoneyTxt").text);
		// Only level 10 hides next1 and shows gameWin in its place.
		Assert.Equal(level < 10, Host.Find("next1").activeSelf);
		Assert.Equal(level == 10, Host.Find("gameWin").activeSelf);
		Assert.Equal($"{100 + pay},{unlocks},0,0,0,0,", PlayerPrefs.GetString("localsave"));
	}

	[Fact]
	public void ReplayingAnEarlyLevelNeverRelocksAndNextGoesToTheTruckChoice()
	{
		// Unlocks stay at 6 while level 2 is replayed, so the completion must not lower them to 3.
		MenuScript_Ram.mc_unlocks = 6;
		JControlledCar.currentlevel = 2;
		Run("load levelcomplete", "click NextButton");
		Assert.Equal(6, MenuScript_Ram.mc_unlocks);
		Assert.Equal("truckUpgrade", Application.loadedLevelName);
	}

	[Fact]
	public void OnlineCompletionSavesToTheCloudWithTheMoneyAsScore()
	{
		// With bLocal false, completion saves to Idnet instead of PlayerPrefs.
		IDNetScript.bLocal = false;
		JControlledCar.currentlevel = 3;
		Run("load Menu", "click Login", "load levelcomplete");
		string saved = null;
		// These callbacks set locals that the asserts read right after, so the asserts need the
		// callbacks to have run by then.
		Idnet.I.Get<string>("UphillSaveData", (pair, e) => saved = pair.Value);
		Dictionary<string, int> scores = null;
		Idnet.I.Leaderboard((board, e) => scores = board);
		Assert.Equal("3000,4,0,0,0,0,", saved);
		Assert.Equal(3000, scores[System.Environment.UserName]);
		Assert.Equal("", PlayerPrefs.GetString("localsave"));
	}

	[Theory]
	[InlineData("levelcomplete")]
	[InlineData("levelfail")]
	public void ResultScreenButtonsLeadOn(string scene)
	{
		// ReplayButton loads the scene named in resetLevel.
		LevelFailScript_Ram.resetLevel = "LEVEL3";
		Run("load " + scene, "click MoreGamesButton");
		Assert.Contains("utm_medium=g_moregames", Application.openedURL);
		Run("click ReplayButton");
		Assert.Equal("LEVEL3", Application.loadedLevelName);
		// The scene is reloaded before each exit, because Home and Escape both leave it.
		Run("load " + scene, "click HomeButton");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("load " + scene, "press Escape");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
