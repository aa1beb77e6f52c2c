/*
 * Turns the pick about z by the "Horizontal" input at rotationSpeed degrees per second. Inside a
 * "Lock 1" trigger it vibrates and plays a sound. lock2 stays active only while the pick is inside
 * the trigger.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class LockPick : MonoBehaviour {

	public GameObject lock1;
	public GameObject lock2;
	public float rotationSpeed = 20.0f;
	public Transform parent;
	public AudioSource lockSound;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		float Rotation = CrossPlatformInputManager.GetAxis ("Horizontal") * rotationSpeed;

		transform.Rotate( 0,0,-Rotation * Time.deltaTime);
		
	}

	void OnTriggerEnter( Collider theCollision)
	{
		if (theCollision.gameObject.tag == "Lock 1")
		{
			Handheld.Vibrate ();
			lockSound.Play ();
			lock2.SetActive (true);
		}
	}

	void OnTriggerExit( Collider theCollision)
	{


		if (theCollision.gameObject.tag == "Lock 1")
		{
			lock2.SetActive (false);
		}
	}
}
