using UnityEngine;

/// <summary>
/// Drivable vehicle: torque and steering come from the movement axes while it is occupied.
/// </summary>
[System.Serializable]
public class vehicle : playerInteractor {
	public float engineFront;
	public float engineBack;
	public float steerAngle;
	public WheelCollider backLeft;
	public WheelCollider backRight;
	public WheelCollider frontLeft;
	public WheelCollider frontRight;
	
	/*
	Customized implementation for vehicle motion
	*/
	protected override void playerInsideEvent () {
	
		// Change back wheel torque by press ratio
		this.backLeft.motorTorque = this.engineBack * Input.GetAxis("Vertical");
		// Both wheels of each axle get the same torque, which gives straight-line drive.
		this.backRight.motorTorque = this.backLeft.motorTorque;
		
		// Change front wheel torque by press ratio, 
		this.frontLeft.motorTorque = this.engineFront * Input.GetAxis("Vertical");
		this.frontRight.motorTorque = this.frontLeft.motorTorque;
		
		// Change steering angle
		this.frontLeft.steerAngle = this.steerAngle * Input.GetAxis("Horizontal");
		// Only the front wheels steer.
		this.frontRight.steerAngle = this.frontLeft.steerAngle;
		
		//Add hacks for spot - move camera with the car, basically
		GameObject.Find("Player(Clone)").transform.position = this.transform.position;
	}
}
