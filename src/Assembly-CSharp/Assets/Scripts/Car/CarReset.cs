using UnityEngine;

public class CarReset : MonoBehaviour {

	public float rotationResetSpeed = 1f;
	public Quaternion originalRotationValue;
	// Use this for initialization
	void Start () {

		originalRotationValue = transform.rotation;
		
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown ("r")) 
		{
			// Slerp clamps t to 1, and Time.time keeps growing. At speed 1, any press after the
			// first second snaps straight back to the start rotation.
			transform.rotation = Quaternion.Slerp (transform.rotation, originalRotationValue, Time.time * rotationResetSpeed);
		}
		
	}
}
