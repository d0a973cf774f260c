using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	JControlledCar StartLevel()
	{
		Run("load LEVEL2", "frames 2");
		return Get<JControlledCar>("truck1(Clone)");
	}

	[Fact]
	public void GearboxShiftsAtTheRpmThresholdsAndPutsTorqueOnTheRearWheels()
	{
		var car = StartLevel();
		Run("hold UpArrow", "frames 2");
		Assert.Equal(1, car.CurrentGear);
		Assert.Equal(2.5f * 600 * 4, car.rearLeft.motorTorque);
		Assert.Equal(0, car.frontLeft.motorTorque);

		car.rearLeft.rpm = car.rearRight.rpm = 700;
		Run("frames 2");
		Assert.Equal(2, car.CurrentGear);
		car.rearLeft.rpm = car.rearRight.rpm = 500;
		Run("frames 2");
		Assert.Equal(1, car.CurrentGear);
	}

	[Fact]
	public void DriveModeGoesToReverseGearWithNegativeTorque()
	{
		var car = StartLevel();
		changetexture.swipegear = false;
		Run("hold UpArrow", "frames 2");
		Assert.Equal(0, car.CurrentGear);
		Assert.True(car.rearLeft.motorTorque < 0);
		Assert.False(car.haloR.activeSelf);
	}

	[Fact]
	public void ArrowKeysTurnTheFrontWheels()
	{
		var car = StartLevel();
		Run("hold RightArrow", "frames 2");
		Assert.Equal(30, car.frontLeft.steerAngle);
		Assert.Equal(0, car.rearLeft.steerAngle);
	}
}
