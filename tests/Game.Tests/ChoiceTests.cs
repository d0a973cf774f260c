/*
 * Drives the level selection, the old level grid and the truck screen through Run commands
 * ("load", "frames", "click", "tap", "press"). Each test then checks which scene is loaded, the
 * static choices carried to the next scene, and objects found by name.
 */
using UnityEngine;
using Xunit;

public class ChoiceTests : GameTest
{
	[Fact]
	public void LevelChoiceOpensLevelsUpToTheUnlockCount()
	{
		// The unlock count is a static read when the scene loads. With 3, levels 2 and 3 show
		// their unlock object and 4 to 10 their lock object.
		MenuScript_Ram.mc_unlocks = 3;
		Run("load levelSelection", "frames 120");
		for (int level = 2; level <= 10; level++)
		{
			Assert.Equal(level <= 3, Host.Find("unlock" + level).activeSelf);
			Assert.Equal(level > 3, Host.Find("lock" + level).activeSelf);
		}
		Assert.Equal(Vector3.one, Host.Find("unlock1").transform.localScale);
		Assert.Equal(Vector3.one, Host.Find("lock10").transform.localScale);

		Run("click LoadLevel 3");
		Assert.Equal("truckUpgrade", Application.loadedLevelName);
		Assert.Equal(3, JControlledCar.currentlevel);
		Assert.Equal(3, selectedBikeData.levelToLoad);
	}

	[Fact]
	public void LevelChoiceGoesHomeByButtonOrEscape()
	{
		Run("load levelSelection", "click HomeButton");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("load levelSelection", "press Escape");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void OldLevelGridOpensOnlyReachedLevels()
	{
		// With no save, the first tap opens LEVEL1. After mc_unlocks is set to 3, a tap on a level
		// past that count leaves the scene on levels.
		Run("load levels", "tap 293 585");
		Assert.Equal("LEVEL1", Application.loadedLevelName);
		PlayerPrefs.SetInt("mc_unlocks", 3);
		Run("load levels", "tap 293 469");
		Assert.Equal("levels", Application.loadedLevelName);
		Run("tap 720 585");
		Assert.Equal("LEVEL3", Application.loadedLevelName);
	}

	[Fact]
	public void TruckRowStepsBetweenItsEndsAndPlayTakesTheShownTruck()
	{
		// The play button later opens the level stored here, LEVEL4.
		JControlledCar.currentlevel = 4;
		Run("load truckUpgrade");
		var row = Host.Find("Bikes").transform;
		for (int step = 1; step <= 5; step++)
		{
			// Each tap on the right moves the row by -30, the truck spacing. With five trucks it
			// stops at -120, so step 5 gives -30 × min(5, 4) = -120.
			Run("tap 1150 290", "frames 40");
			Assert.Equal(-30 * System.Math.Min(step, 4), row.position.x, 3);
		}
		Run("tap 180 290", "frames 40");
		Assert.Equal(-90, row.position.x, 3);
		// A second prev while the row still moves lands on the grid too.
		Run("tap 180 290", "tap 180 290", "frames 40");
		Assert.Equal(-30, row.position.x, 3);
		Run("click PlayButton", "frames 2");
		Assert.Equal("LEVEL4", Application.loadedLevelName);
		// At -30 the second truck is shown, so the level places a copy of truck2.
		Assert.NotNull(GameObject.Find("truck2(Clone)"));
	}

	[Fact]
	public void TruckScreenLinksHomeAndMoreGames()
	{
		Run("load truckUpgrade", "tap mgames");
		Assert.Contains("utm_medium=g_moregames", Application.openedURL);
		Run("tap home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ShowcaseTrucksSpinEachFrame()
	{
		Run("load truckUpgrade", "frames 10");
		// Expected values are 0.8 × 11 = 8.8 degrees for truck1 and 11 for the turntable, to two
		// decimals.
		Assert.Equal(0.8f * 11, Host.Find("truck1").transform.eulerAngles.y, 2);
		Assert.Equal(11, Host.Find("turntable").transform.eulerAngles.y, 2);
	}
}
