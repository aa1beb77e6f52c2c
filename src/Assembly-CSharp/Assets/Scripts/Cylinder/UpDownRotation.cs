/*
 * Each physics step stores the "Vertical" input and rotates cylinderOuter by up to 1.5 degrees
 * about z.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class UpDownRotation : MonoBehaviour {

	public static float rotationX;
	private float rotateSpeed = 1.5f;
	public GameObject cylinderOuter;
	void FixedUpdate () 
	{
		rotationX = CrossPlatformInputManager.GetAxis ("Vertical");
		cylinderOuter.transform.Rotate (0 , 0, rotationX * rotateSpeed);

	}
}
