/*
 * Handles how a car chase ends: crossing the finish line, or being caught by the AI car. Both
 * outcomes freeze the two rigidbodies and then run a timed coroutine. The "skipValueCar" pref
 * written on finishing is what makes the skip buttons appear on later runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarFinish : MonoBehaviour {

	public Rigidbody carRigidbody;
	public Rigidbody aiRigidbody;
	public GameObject cutScene4;
	public GameObject skipButton;
	public GameObject tryAgain;
	public GameObject textCaptured;
	public GameObject skipButton1;
	public Animator anim;
	public static bool gameOver;
	public AudioSource crashPlay;
	public AudioSource themeMusic;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {

		// This is checked every frame, so the skip button appears on the frame after CutScene4
		// writes the pref.
		if (PlayerPrefs.GetInt ("skipValueCar") == 1)
		{
			skipButton.SetActive (true);
		}

		
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "End Line")
		{
			
			StartCoroutine (CutScene4 ());


		}

		// Plays the crash sound and shows the captured text right away. EndGame then swaps that
		// text for the retry panel 4 seconds later.
		if(other.gameObject.tag == "AI Hit")
		{
			gameOver = false;
			crashPlay.Play ();
			textCaptured.SetActive (true);
			carRigidbody.isKinematic = true;
			aiRigidbody.isKinematic = true;
			anim.SetBool ("Game Over", true);
			StartCoroutine (EndGame ());


		}

		// Sets the theme to full volume. It is not restored anywhere in this class.
		if (other.gameObject.tag == "Increase Volume")
		{
			themeMusic.volume = 1;
		}
	}



	public IEnumerator EndGame ()
	{

		yield return new WaitForSeconds (4f);
		textCaptured.SetActive (false);
		tryAgain.SetActive (true);
		if (PlayerPrefs.GetInt ("skipValueCar") == 1)
		{
			skipButton1.SetActive (true);
		}
		themeMusic.Stop ();
	}

	/// <summary>
	/// The steps run in order: mark the level as finished, then after 1 s freeze both cars. After 2
	/// s more it flips the global audio pause and shows the cutscene. After 5 s more it returns to
	/// "Main Menu", for 8 s in total.
	/// </summary>
	public IEnumerator CutScene4 ()
	{
		
		PlayerPrefs.SetInt ("skipValueCar", 1);
		yield return new WaitForSeconds (1f);
		carRigidbody.isKinematic = true;
		aiRigidbody.isKinematic = true;
		yield return new WaitForSeconds (2f);
		AudioListener.pause = !AudioListener.pause;
		cutScene4.SetActive (true);
		yield return new WaitForSeconds (5f);
		SceneManager.LoadScene ("Main Menu");
	}
}
