/*
 * Sets the rear wheels to full MotorForce torque every frame. The front wheels steer by
 * CarInput.instance steering times SteerForce; for example, 0.5 × 30 gives 15 degrees.
 */
using UnityEngine;

public class Controller : MonoBehaviour {

	// Use this for initialization
	public float MotorForce, SteerForce, BrakeForce, friction;
	public WheelCollider wheelfrontleft, wheelfrontright, wheelbackleft, wheelbackright;
	public GameObject car;
	// Update is called once per frame
	void Update () {

		float a = Input.GetAxis ("Vertical");
		a = 1f;
		wheelbackleft.motorTorque = a * MotorForce;
		wheelbackright.motorTorque = a * MotorForce;
		wheelfrontleft.steerAngle = CarInput.instance.Steering () * SteerForce;
		wheelfrontright.steerAngle = CarInput.instance.Steering () * SteerForce;
	}
}
