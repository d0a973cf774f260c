using UnityEngine;
using Xunit;

// The bike and the touch pads are in no scene of the game, so each test sets one up in a level.
public class ControlsTests : GameTest
{
	static T Add<T>(string name, Vector3 position) where T : Component
	{
		var o = new GameObject(name);
		o.transform.position = position;
		return o.AddComponent<T>();
	}

	[Fact]
	public void BikeDrivesTheRearSteersTheFrontAndTurnsInTheAir()
	{
		Run("load LEVEL2");
		var bike = Add<Rigidbody>("bike", Vector3.zero);
		var moto = bike.gameObject.AddComponent<moto>();
		moto.WheelF = Add<WheelCollider>("front", new Vector3(0, 1, 2));
		moto.WheelF.suspensionDistance = 0.3f;
		moto.WheelR = Add<WheelCollider>("rear", new Vector3(0, 1, -2));
		moto.WheelR.isGrounded = true;
		moto.WFmesh = new GameObject("frontMesh").transform;
		moto.WRmesh = new GameObject("rearMesh").transform;
		Run("hold UpArrow", "hold D", "frames 3");
		Assert.Equal(500, moto.WheelR.motorTorque);
		Assert.Equal(30, moto.WheelF.steerAngle);
		Assert.Equal(new Vector3(0, 0.7f, 2), moto.WFmesh.position);
		Assert.True(bike.angularVelocity.z < 0);

		bike.velocity = new Vector3(20, 0, 0);
		Run("frames 3");
		Assert.Equal(8, moto.WheelF.steerAngle);
	}

	[Fact]
	public void PadButtonsSetAccelBrakeAndGearFromMouseTouchAndKeys()
	{
		Run("load LEVEL2");
		var pads = Add<multitouch1>("pads", Vector3.zero);
		pads.GDrivee = Add<GUITexture>("drive", new Vector3(0.8f, 0.1f, 0));
		pads.Gbrake = Add<GUITexture>("brake", new Vector3(0.1f, 0.1f, 0));
		pads.Ggear = Add<GUITexture>("gearButton", new Vector3(0.5f, 0.1f, 0));
		Run("frames 1", "mouse 1050 100", "hold Mouse0");
		Assert.True(multitouch1.accelG);
		Run("release Mouse0", "touch 150 100 Began");
		Assert.False(multitouch1.accelG);
		Assert.True(multitouch1.deAccelG);
		Run("touch 660 100 Began");
		Assert.True(multitouch1.gearG);
		// One press flips the gear once, with a touch and a click on it together, however long it is held.
		Run("mouse 660 100");
		Input.touches = new[] { new Touch { position = new Vector2(660, 100), phase = TouchPhase.Began } };
		Run("hold Mouse0");
		Assert.False(multitouch1.gearG);
		Run("frames 1");
		Assert.False(multitouch1.gearG);
		Run("release Mouse0", "hold DownArrow");
		Assert.True(multitouch1.deAccelG);
	}

	[Fact]
	public void TouchWheelTurnsWithADraggingTouch()
	{
		Run("load LEVEL2");
		var wheel = Add<GUITexture>("touchWheel", new Vector3(0.1f, 0.5f, 0));
		wheel.pixelInset = new Rect(0, 0, 128, 128);
		wheel.gameObject.AddComponent<multi>();
		multi.angle = 0;
		Run("touch 200 400 Began", "touch 100 400 Moved");
		Assert.NotEqual(0, multi.angle);
		Run("touch 100 400 Ended");
		Assert.Equal(0.1f, multi.angle);

		// A second finger on the wheel turns it from where that finger began.
		Input.touches = new[] { new Touch { position = new Vector2(900, 100), phase = TouchPhase.Moved }, new Touch { position = new Vector2(200, 400), phase = TouchPhase.Began } };
		Run("frames 1", "touch 200 400 Moved");
		Assert.Equal(0.1f, multi.angle, 3);
	}
}
