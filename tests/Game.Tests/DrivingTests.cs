/*
 * Plays levels through Run commands and checks the truck's controls, camera, health, pause menu
 * and the scene each event leads to. Most tests start from StartLevel, so they share its truck and
 * scene.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	/// <summary>
	/// Picks truck1, loads LEVEL2, runs two frames, then returns the controller on the placed copy,
	/// "truck1(Clone)".
	/// </summary>
	JControlledCar StartLevel()
	{
		selectedBikeData.selectedbike = "truck1";
		Run("load LEVEL2", "frames 2");
		return Get<JControlledCar>("truck1(Clone)");
	}

	[Fact]
	public void LevelPlacesTheChosenTruckAndFollowsIt()
	{
		selectedBikeData.selectedbike = "truck3";
		Run("load LEVEL2", "frames 50");
		var truck = Host.Find("truck3(Clone)");
		Assert.Equal(Host.Find("Playerpos").transform.position, truck.transform.position);
		// Child 0 is the truck's body. Only the horizontal part of the camera's offset is checked,
		// within 15 to 19.
		var offset = Host.Find("Main Camera").transform.position - truck.transform.GetChild(0).position;
		Assert.InRange(new Vector3(offset.x, 0, offset.z).magnitude, 15, 19);
		Assert.Equal("LEVEL2", LevelFailScript_Ram.resetLevel);
	}

	[Fact]
	public void FirstLevelOneShowsHelpAndFreezesTimeUntilClosed()
	{
		// With no truck chosen, truck1 is placed. Resetting helpDisplayed makes this the first
		// visit, so help shows.
		selectedBikeData.selectedbike = null;
		multitouch.helpDisplayed = false;
		Run("load LEVEL1", "frames 3");
		Assert.NotNull(GameObject.Find("truck1(Clone)"));
		Assert.True(Host.Find("help").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Run("click CloseHelp");
		Assert.False(Host.Find("help").activeSelf);
		Assert.Equal(1, Time.timeScale);
		// A second load of LEVEL1 keeps help closed.
		Run("load LEVEL1", "frames 3");
		Assert.False(Host.Find("help").activeSelf);
	}

	[Fact]
	public void GearboxShiftsAtTheRpmThresholdsAndPutsTorqueOnTheRearWheels()
	{
		var car = StartLevel();
		Run("hold UpArrow", "frames 2");
		Assert.Equal(1, car.CurrentGear);
		// Gear 1 drives only the rear wheels, with 2.5 × 600 × 4 = 6000 torque.
		Assert.Equal(2.5f * 600 * 4, car.rearLeft.motorTorque);
		Assert.Equal(0, car.frontLeft.motorTorque);

		// Rear rpm 700 shifts up to 2 and 500 shifts back to 1. In gear 5 at 4000 rpm it stays in
		// 5 with no torque.
		car.rearLeft.rpm = car.rearRight.rpm = 700;
		Run("frames 2");
		Assert.Equal(2, car.CurrentGear);
		car.rearLeft.rpm = car.rearRight.rpm = 500;
		Run("frames 2");
		Assert.Equal(1, car.CurrentGear);
		car.CurrentGear = 5;
		car.rearLeft.rpm = car.rearRight.rpm = 4000;
		Run("frames 2");
		Assert.Equal(5, car.CurrentGear);
		Assert.Equal(0, car.rearLeft.motorTorque);
	}

	[Fact]
	public void BrakeHoldsEveryWheelAndGivesNoDrive()
	{
		var car = StartLevel();
		// Brake and accelerator together give zero drive and brake on front and rear. Releasing
		// the brake brings the drive back.
		Run("hold UpArrow", "hold DownArrow", "frames 2");
		Assert.Equal(0, car.rearLeft.motorTorque);
		Assert.True(car.frontRight.brakeTorque > 0);
		Assert.True(car.rearLeft.brakeTorque > 0);
		Run("release DownArrow", "frames 2");
		Assert.Equal(0, car.rearLeft.brakeTorque);
		Assert.True(car.rearLeft.motorTorque > 0);
	}

	[Fact]
	public void PedalButtonsHoldUntilReleased()
	{
		var car = StartLevel();
		Run("click AccelButtonDown", "frames 5");
		Assert.True(car.rearLeft.motorTorque > 0);
		Run("click AccelButtonUp", "click BrkButtonDown", "frames 5");
		Assert.True(car.rearLeft.brakeTorque > 0);
	}

	[Fact]
	public void GearSwipeSwitchesDriveAndReverseWithTheLights()
	{
		var car = StartLevel();
		// A downward swipe (y 100 to 200) selects gear 0 and turns haloR off. An upward swipe
		// returns to gear 1 with haloL on.
		Run("mouse 50 100", "send gear OnMouseDown", "mouse 50 200", "send gear OnMouseUp", "click AccelButtonDown", "frames 2");
		Assert.False(changetexture.swipegear);
		Assert.Equal(0, car.CurrentGear);
		Assert.False(car.haloR.activeSelf);
		Run("mouse 50 200", "send gear OnMouseDown", "mouse 50 100", "send gear OnMouseUp", "frames 2");
		Assert.True(changetexture.swipegear);
		Assert.Equal(1, car.CurrentGear);
		Assert.True(car.haloL.activeSelf);
	}

	[Fact]
	public void SteeringComesFromTheArrowKeysOrTheWheel()
	{
		var car = StartLevel();
		Run("hold RightArrow", "frames 2");
		Assert.Equal(30, car.frontLeft.steerAngle);
		Assert.Equal(0, car.rearLeft.steerAngle);

		// A touch build: the keyboard object is hidden, so the steering wheel steers.
		car.checkForActive = new GameObject("keyboard");
		car.checkForActive.SetActive(false);
		steering.angle = 0;
		// Dragging from (200, 170) to (150, 120) turns the wheel 90 degrees. The front steer is
		// then -90 / 70 × 30 ≈ -38.571. Letting go sets the angle to 0.1.
		Run("release RightArrow", "mouse 200 170", "hold Mouse0", "mouse 150 120", "frames 2");
		Assert.Equal(90, steering.angle, 3);
		Assert.Equal(-90f / 70 * 30, car.frontRight.steerAngle, 3);
		Run("release Mouse0");
		Assert.Equal(0.1f, steering.angle);
	}

	[Fact]
	public void CameraViewsCycleAndTheTimerCounts()
	{
		StartLevel();
		var camera = Host.Find("Main Camera").transform;
		var seat = Host.Find("Driverposition").transform;
		// Press 1 shows the driver view with the camera at the seat plus (0, 1, 2.8). Press 2
		// hides it, and press 4 matches press 1, so the views cycle in threes.
		Run("press C");
		Assert.True(Host.Find("driver").activeSelf);
		Assert.Equal(seat.position + new Vector3(0, 1, 2.8f), camera.position);
		Run("press C");
		Assert.False(Host.Find("driver").activeSelf);
		Run("press C", "press C");
		Assert.True(Host.Find("driver").activeSelf);
		Run("frames 100");
		Assert.InRange(JControlledCar.timeseconds, 2, 3);
	}

	[Fact]
	public void HitsTakeAFifthOfHealthAtMostOnceASecond()
	{
		StartLevel();
		var bar = Host.Find("HPBar").transform;
		// Of two hits at once only one counts at first, leaving 0.8. The bar reaches 0.6 after 45
		// more frames. Three more hits, 51 frames apart, take it to 0 and fail the level.
		Run("hit obstacle truck1(Clone)", "hit obstacle truck1(Clone)", "frames 10");
		Assert.Equal(0.8f, bar.localScale.x, 3);
		Run("frames 45");
		Assert.Equal(0.6f, bar.localScale.x, 3);
		for (int i = 0; i < 3; i++)
			Run("frames 51", "hit obstacle truck1(Clone)");
		Assert.Equal("levelfail", Application.loadedLevelName);
	}

	/// <summary>
	/// The load touching its carry point or the truck keeps the level running; touching the base
	/// fails it.
	/// </summary>
	[Theory]
	[InlineData("carryobject", "LEVEL2")]
	[InlineData("truck1(Clone)", "LEVEL2")]
	[InlineData("base", "levelfail")]
	public void LoadFailsTheLevelWhenItHitsAnythingButTheTruck(string other, string scene)
	{
		StartLevel();
		Run("hit load " + other);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	/// <summary>
	/// Either order of the contact completes the level.
	/// </summary>
	[Theory]
	[InlineData("hit Destination truck1(Clone)")]
	[InlineData("hit truck1(Clone) Destination")]
	public void ReachingTheDestinationCompletesTheLevel(string hit)
	{
		StartLevel();
		Run(hit);
		Assert.Equal("levelcomplete", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsLeadOn()
	{
		StartLevel();
		Run("click PauseButton");
		Assert.True(Host.Find("pauseMenu").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Run("click ResumeButton");
		Assert.False(Host.Find("pauseMenu").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Run("click MoreGamesButton");
		Assert.Contains("utm_medium=g_moregames", Application.openedURL);
		var destination = Host.Find("Destination");
		Run("click PauseButton", "click ReplayButton");
		Assert.Equal("LEVEL2", Application.loadedLevelName);
		// Replay destroys the old scene's objects, so the saved Destination reads false.
		Assert.False(destination);
		Assert.Equal(1, Time.timeScale);
		Run("click HomeButton");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void DraggedLoadFollowsTheMouseAndContactsSetTheHitFlag()
	{
		StartLevel();
		// The load starts at the origin and is grabbed at (100, 200), an offset of (-100, -200).
		// Dragging to (300, 400) moves it to (200, 200, 0).
		Run("mouse 100 200", "send load OnMouseDown", "mouse 300 400", "send load OnMouseDrag");
		// It moves with the mouse, held where it was grabbed.
		Assert.Equal(new Vector3(200, 200, 0), Host.Find("load").transform.position);
		// Contact with the platform leaves ishit false; after a restart, contact with the base
		// sets it.
		Run("hit load platform");
		Assert.False(Drag.ishit);
		StartLevel();
		Run("hit load base");
		Assert.True(Drag.ishit);
	}
}
