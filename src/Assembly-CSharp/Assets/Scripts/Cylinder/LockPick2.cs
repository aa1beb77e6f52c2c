/*
 * Turns the parent about z by the "Vertical" input. Touching a "Lock 2" trigger vibrates the
 * device, plays a sound, and loads the "CutScene2" scene one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class LockPick2 : MonoBehaviour {

	public GameObject cutScene;
	public float rotationSpeed = 5.0f;
	public Transform parent;
	public AudioSource lockSound1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		float Rotation = CrossPlatformInputManager.GetAxis ("Vertical") * rotationSpeed;

		parent.transform.Rotate (0, 0, -Rotation * Time.deltaTime);
		
	}

	void OnTriggerEnter( Collider theCollision)
	{
		if (theCollision.gameObject.tag == "Lock 2")
		{

			Handheld.Vibrate ();

			// Each new entry starts another coroutine, which also loads the scene.
			StartCoroutine (PlaySound ());
		}
	}

	IEnumerator PlaySound()
	{
		lockSound1.Play ();
		yield return new WaitForSeconds (1);
		SceneManager.LoadScene ("CutScene2");
	}
}
