/*
 * Ends the bomb level by trigger contact. A "hit" tag starts the explosion sequence in CountDown.
 * An "out" tag records completion and starts the success sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Colliders : MonoBehaviour {

	// Use this for initialization
	public CountDown countDown;
	public GameObject skipButton;

	void Start () {

		if (PlayerPrefs.GetInt ("skipValueBomb") == 1)
		{
			skipButton.SetActive (true);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		

	

	}

	public void OnTriggerEnter( Collider col)
	{
		if (col.gameObject.tag == "hit") {

			StartCoroutine(countDown.Plays ());
		}

		if(col.gameObject.tag == "out")
		{
			// This flag makes the skip button show at Start the next time this scene loads.
			PlayerPrefs.SetInt ("skipValueBomb", 1);
			// PlaysSuccess loads CutScene3 itself after about 0.6 s, which comes before
			// NextScene's 5-second load.
			StartCoroutine (countDown.PlaysSuccess ());
			StartCoroutine (NextScene ());

		}
	}

	IEnumerator NextScene()
	{
		yield return new WaitForSeconds (5f);
		SceneManager.LoadScene ("CutScene3");
	}
}
