/*
 * A three-pick lock puzzle. Holding a button turns its pick at 30 degrees a second and the next
 * pick, in the order 0 to 1 to 2 to 0, at 60. Each frame it reads the picks' whole-degree z angles
 * and shows one of three indicators. When all three line up, it locks the puzzle once with
 * runOnce, stops the LockPickCountDown music, saves "skipValue", and loads the "CutScene2" scene
 * after 5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LockPickRotate : MonoBehaviour {

	public int rotating0,rotating1,rotating2;
	public Transform rotatePick0, rotatePick1,rotatePick2;
	public int rotation0,rotation1,rotation2;
	public int runOnce;
	public GameObject locksPicked0, locksPicked1, locksPicked2;
	public GameObject lockButton0, lockButton1, lockButton2, timerOff;
	public AudioSource lockSound;
	public Animator animator0;
	public LockPickCountDown audio;
	public GameObject skipButton;

	// Use this for initialization
	void Start () {


		if (PlayerPrefs.GetInt ("skipValue") == 1)
		{
			skipButton.SetActive (true);
		}

	}
	
	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetInt ("skipValue") == 1)
		{
			skipButton.SetActive (true);
		}

		// The angles are read before this frame's rotation, and Unity keeps them between 0 and
		// 359.
		rotation0 = (int)rotatePick0.transform.eulerAngles.z;
		rotation1 = (int)rotatePick1.transform.eulerAngles.z;
		rotation2 = (int)rotatePick2.transform.eulerAngles.z;

		if(rotating0 == 1)
		{
			rotatePick0.transform.Rotate (0f,0f,30*Time.deltaTime);
			rotatePick1.transform.Rotate (0f,0f,60*Time.deltaTime);
		}

		if(rotating1 == 1)
		{
			rotatePick1.transform.Rotate (0f,0f,30*Time.deltaTime);
			rotatePick2.transform.Rotate (0f,0f,60*Time.deltaTime);
		}

		if(rotating2 == 1)
		{
			rotatePick2.transform.Rotate (0f,0f,30*Time.deltaTime);
			rotatePick0.transform.Rotate (0f,0f,60*Time.deltaTime);
		}

		// Any two picks with the same integer angle show the middle indicator and vibrate, every
		// frame while they match.
		if((rotation0 == rotation1 && runOnce == 0) || (rotation1 == rotation2 && runOnce == 0) || (rotation2 == rotation0 && runOnce == 0))
		{
			Handheld.Vibrate ();
			locksPicked0.SetActive (false);
			locksPicked1.SetActive (true);
			locksPicked2.SetActive (false);


		}

		if(rotation0 != rotation1 && rotation1 != rotation2 && rotation2 != rotation0 && runOnce == 0)
		{
			locksPicked0.SetActive (true);
			locksPicked1.SetActive (false);
			locksPicked2.SetActive (false);
		}

		// Pick 0 must be 0 to 2 degrees ahead of both other picks; for example, 120, 119 and 118
		// solve it. Angles that wrap, like 0 and 359, do not count as aligned.
		if(rotation0 - rotation1 >= 0 && rotation0 -rotation1 < 3 && (rotation0 - rotation2 >= 0 && rotation0 - rotation2 < 3 && runOnce == 0))
		{
			// Setting runOnce stops every indicator branch, so the solved state holds.
			runOnce = 1;
			lockButton0.SetActive (false);
			lockButton1.SetActive (false);
			lockButton2.SetActive (false);
			rotating0 = 0;
			rotating1 = 0;
			rotating2 = 0;
			locksPicked0.SetActive (false);
			locksPicked1.SetActive (false);
			locksPicked2.SetActive (true);
			timerOff.SetActive (false);
			Handheld.Vibrate ();
			lockSound.Play ();
			PlayerPrefs.SetInt ("skipValue", 1);
			animator0.SetBool ("LockPicked", true);
			audio.countDownSourceLockPick.Stop ();
			StartCoroutine (NextScene ());



		}
	}

	IEnumerator NextScene()
	{
		yield return new WaitForSeconds (5f);
		SceneManager.LoadScene ("CutScene2");
	}

	public void Rotate0PressDown()
	{
		rotating0 = 1;
	}

	public void Rotate0PressUp()
	{
		rotating0 = 0;
	}

	public void Rotate1PressDown()
	{
		rotating1 = 1;
	}

	public void Rotate1PressUp()
	{
		rotating1 = 0;
	}

	public void Rotate2PressDown()
	{
		rotating2 = 1;
	}

	public void Rotate2PressUp()
	{
		rotating2 = 0;
	}


}
