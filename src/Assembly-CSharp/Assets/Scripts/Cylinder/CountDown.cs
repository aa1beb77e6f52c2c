/*
 * Runs the bomb level's three-minute timer and its two endings. Nothing counts until
 * StartCountDown sets playInitiate and resets the start tick. Update then formats the time left as
 * h:mm:ss and triggers Plays once when time runs out. Plays handles the explosion and reset panel,
 * and PlaysSuccess handles the success path that ends in the "CutScene3" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class CountDown : MonoBehaviour {

	[Header("Timer")]
	public Text countDownText;
	public GameObject timerOff;
	ulong countDownStart;
	int chestCount2;
	ulong msPassed;
	float secondsLeft;

	[Header("AudioSource")]
	public AudioSource alertSource;
	public AudioSource countDownSource;
	public AudioSource bombExplosionSource;

	[Header("Collider")]
	public SphereCollider spher;

	[Header("Particles")]
	public ParticleSystem parts;

	[Header("Panels & GameOver")]
	public GameObject resetPanel;
	public GameObject successPanel;
	public GameObject hideHint;
	bool playInitiate;
	public GameObject gameOverBackground;
	public GameObject blackImage;
	public GameObject skipButton;
	public GameObject rightJoy, leftJoy;

	/// <summary>
	/// val changes from 1 to 2 once the timeout explosion starts, so it cannot start again.
	/// </summary>
	public int val = 1;

	float msToWait = 180000; //3Min

	public void Awake()
	{

	}

	// Use this for initialization
	void Start () {
		


		countDownStart = (ulong)System.DateTime.Now.Ticks;
		PlayerPrefs.SetString ("LastChestOpen11", System.DateTime.Now.Ticks.ToString ());

		chestCount2 = 1;

		// Reads back the tick just saved, so the start time is the moment Start ran.
		countDownStart = ulong.Parse (PlayerPrefs.GetString ("LastChestOpen11"));

		if (PlayerPrefs.GetInt ("skipValueBomb1") == 1)
		{
			skipButton.SetActive (true);
		}


	}

	// Update is called once per frame
	void Update () {

		if (playInitiate) {
			// Elapsed time is measured in DateTime ticks, not game time, so Time.timeScale does
			// not slow it.
			ulong diff = ((ulong)System.DateTime.Now.Ticks - countDownStart);
			msPassed = diff / TimeSpan.TicksPerMillisecond;
			// For example, 45,000 ms elapsed gives (180000 - 45000) / 1000 = 135 seconds.
			secondsLeft = (msToWait - msPassed) / 1000.0f;
			string r = "";

			// 135 seconds shows as "0:02:15 ". The hour is subtracted first so the minutes stay
			// below 60.
			r += ((int)secondsLeft / 3600).ToString () + ":"; 
			secondsLeft -= ((int)secondsLeft / 3600) * 3600;
			r += ((int)secondsLeft / 60).ToString ("00") + ":";
			r += (secondsLeft % 60).ToString ("00") + " ";
			countDownText.text = r;

			// Rounding turns the alert into a window of about one second around 30 seconds left.
			// The isPlaying check keeps it from restarting every frame.
			if (Mathf.Round (secondsLeft) == 30 && val == 1 && !alertSource.isPlaying) {
				alertSource.Play ();
			}

			if (secondsLeft <= 0 && val == 1) {

				StartCoroutine (Plays ());
				val = 2;
			}
		}





	}

	public void Restart()
	{
		
		SceneManager.LoadScene ("Cylinder");
	}

	public IEnumerator Plays()
	{
		alertSource.Stop ();
		countDownSource.Stop ();
		// Disabling the sphere collider stops further trigger hits during the sequence.
		spher.enabled = false;
		timerOff.SetActive (false);
		bombExplosionSource.Play();
		parts.Play();
		yield return new WaitForSeconds (0.4f);
		blackImage.SetActive (true);
		yield return new WaitForSeconds (2f);
		bombExplosionSource.Stop();
		gameOverBackground.SetActive (true);
		resetPanel.SetActive (true);
	}

	public IEnumerator PlaysSuccess()
	{
		// Records success so the skip button shows at Start on a later load.
		PlayerPrefs.SetInt ("skipValueBomb1", 1);
		alertSource.Stop ();
		countDownSource.Stop ();
		spher.enabled = false;
		timerOff.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (Success ());
	}

	public void StartCountDown()
	{

		playInitiate = true;
		countDownStart = (ulong)System.DateTime.Now.Ticks;
		hideHint.SetActive (false);
		countDownSource.Play ();
	}

	public void CutScene3()
	{
		SceneManager.LoadScene ("CutScene3");
	}

	IEnumerator Success()
	{
		rightJoy.SetActive (false);
		leftJoy.SetActive (false);

		yield return new WaitForSeconds (0.1f);
		CutScene3 ();
	}



}
