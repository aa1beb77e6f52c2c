/*
 * Runs a 60-second lock-pick timer. It waits while the hint panel is open, and Hint closes that
 * panel and restarts the clock. It shows the time as mm:ss and raises the game-over panel when
 * time runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class LockPickCountDown : MonoBehaviour {

	[Header("Timer")]

	public Text countDownText;
	public GameObject timerOff;
	ulong countDownStart;
	int chestCount2;
	ulong msPassed;
	float secondsLeft;

	public int val = 1;

	float msToWait = 60000; //60sec
	public GameObject gameoverPanelLockPick;
	public GameObject hintPanelLockPick;
	public GameObject skipButton;
	public AudioSource countDownSourceLockPick;


	// Use this for initialization
	void Start () {
		


		countDownStart = (ulong)System.DateTime.Now.Ticks;
		// It writes the same pref key as the bomb level's CountDown and then reads it back, so the
		// start becomes this moment.
		PlayerPrefs.SetString ("LastChestOpen11", System.DateTime.Now.Ticks.ToString ());

		chestCount2 = 1;

		countDownStart = ulong.Parse (PlayerPrefs.GetString ("LastChestOpen11"));

		if (PlayerPrefs.GetInt ("skipValue1") == 1)
		{
			skipButton.SetActive (true);
		}


	}

	// Update is called once per frame
	void Update() {

		// The clock stays still while the hint is open, but the start tick is reset only by Hint.
		if (hintPanelLockPick.activeSelf) return;
		ulong diff = ((ulong)System.DateTime.Now.Ticks - countDownStart);
		msPassed = diff / TimeSpan.TicksPerMillisecond;
		// For example, 15,000 ms elapsed gives 45 seconds, which shows as "00:45 ".
		secondsLeft = (msToWait - msPassed) / 1000.0f;
		string r = "";

		r += ((int)secondsLeft / 60).ToString ("00") + ":";
		r += (secondsLeft % 60).ToString ("00") + " ";
		countDownText.text = r;

		// This block runs every frame once time is up.
		if (secondsLeft <= 0) {


			countDownSourceLockPick.Stop ();
			gameoverPanelLockPick.SetActive (true);
			if (PlayerPrefs.GetInt ("skipValue1") == 1)
			{
				skipButton.SetActive (true);
			}
			timerOff.SetActive (false);
		}

		
	}

	public void Hint()
	{
		hintPanelLockPick.SetActive (false);
		countDownStart = (ulong)System.DateTime.Now.Ticks;
		countDownSourceLockPick.Play ();
	}
		

}
