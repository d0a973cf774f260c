using UnityEngine;

/// <summary>
/// The truck's drivetrain: the gearbox, the engine RPM, and torque and steering on the wheels.
/// </summary>
public class JCar : MonoBehaviour
{
	public WheelCollider frontLeft, frontRight, rearLeft, rearRight;
	/// <summary>
	/// Gear 0 is reverse, so its ratio is negative; gears 1 and up drive forward.
	/// </summary>
	public float[] gearRatios = { -4.0f, 4.0f, 2.5f, 1.8f, 1.3f, 1.0f };
	public float engineTorque = 600;
	public float maxRPM = 3500;
	public float maxSteerAngle = 30;
	public float brakeTorque = 3000;
	/// <summary>
	/// Null or active means keyboard steering.
	/// </summary>
	public GameObject checkForActive;
	public int CurrentGear = 1;
	public float MotorRPM;

	public void ShiftUp()
	{
		if (CurrentGear < gearRatios.Length - 1)
			CurrentGear++;
	}

	public void ShiftDown()
	{
		if (CurrentGear > 0)
			CurrentGear--;
	}

	public void HandleMotor(float steer, float throttle, bool brake)
	{
		frontLeft.steerAngle = frontRight.steerAngle = steer * maxSteerAngle;
		// The rear wheels drive; the engine turns at their speed times the gear ratio.
		MotorRPM = (rearLeft.rpm + rearRight.rpm) / 2 * gearRatios[CurrentGear];
		// Braking holds every wheel and gives no drive.
		float torque = brake || MotorRPM > maxRPM ? 0 : throttle * engineTorque * gearRatios[CurrentGear];
		rearLeft.motorTorque = rearRight.motorTorque = torque;
		frontLeft.brakeTorque = frontRight.brakeTorque = rearLeft.brakeTorque = rearRight.brakeTorque = brake ? brakeTorque : 0;
	}
}
