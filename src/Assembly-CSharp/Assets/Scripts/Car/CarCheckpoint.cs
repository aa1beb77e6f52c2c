/*
 * Counts checkpoint triggers and ends the run when the car touches an "AI Hit" trigger. On that
 * hit it freezes both rigidbodies, sets the animator's "Game Over" flag, and starts EndGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarCheckpoint : MonoBehaviour {

	// Use this for initialization
	public Transform car;
	public Transform aiCar;
	public Rigidbody carRigidbody;
	public Rigidbody aiRigidbody;
	int checkpointCount;
	int i;
	public static bool gameOver;
	public Animator anim;
	public GameObject tryAgain;
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Checkpoint")
		{
			checkpointCount += 1;
		}

		if(other.gameObject.tag == "AI Hit")
		{
			gameOver = false;
			Debug.Log ("Car hit");
			carRigidbody.isKinematic = true;
			aiRigidbody.isKinematic = true;
			anim.SetBool ("Game Over", true);
			StartCoroutine (EndGame ());
		}


	}

	IEnumerator EndGame ()
	{
		// The 2-second wait lets the game-over animation play before the retry panel appears.
		// Pausing is a toggle, so a second call would unpause.
		yield return new WaitForSeconds (2f);
		tryAgain.SetActive (true);
		AudioListener.pause = !AudioListener.pause;
	}
}
