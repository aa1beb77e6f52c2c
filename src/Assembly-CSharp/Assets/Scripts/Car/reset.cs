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
	}
}
