using System;
using UnityEngine;

public enum JWheelType { Front, Back, All }

[Serializable]
public class WheelData
{
	public WheelCollider col;
	public bool front;
}

/// <summary>
/// The car model under JControlledCar: gears, motor torque on the driven wheels, steering on the
/// front wheels, and the motor RPM, speed and distance the gauges read.
/// </summary>
public class JCar : MonoBehaviour
{
	public WheelData[] wheels;
	public JWheelType wheelDrive = JWheelType.Back;
	// Gear 0 is reverse, so its ratio turns the wheels the other way.
	public float[] gearRatios = new float[] { -12f, 12f, 8f, 5.6f, 4.2f, 3.4f };
	public float torque = 50f;
	public float maxSteerAngle = 30f;
	public int CurrentGear;
	public bool MotorRunning;
	public float MotorRPM;
	public float TotalDistance;

	public float CurrentSpeed
	{
		get { return rigidbody.velocity.magnitude * 3.6f; }
	}

	public void StartBase()
	{
		MotorRunning = true;
		CurrentGear = 1;
	}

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

	bool IsDriven(WheelData data)
	{
		return wheelDrive == JWheelType.All || data.front == (wheelDrive == JWheelType.Front);
	}

	public void HandleMotor(float steer, float power)
	{
		float rpm = 0;
		int driven = 0;
		foreach (WheelData data in wheels)
		{
			if (data.front)
				data.col.steerAngle = steer * maxSteerAngle;
			if (IsDriven(data))
			{
				data.col.motorTorque = MotorRunning ? power * gearRatios[CurrentGear] * torque : 0;
				rpm += data.col.rpm;
				driven++;
			}
		}
		MotorRPM = driven == 0 ? 0 : Mathf.Abs(rpm / driven * gearRatios[CurrentGear]);
		TotalDistance += rigidbody.velocity.magnitude * Time.deltaTime;
	}

	public void sendsndmsg()
	{
		Menusounds.mee.crashsndPlay();
	}
}
