using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class LockPickCountDown : MonoBehaviour {

	[Header("Timer")]

	public Text countDownText;
	public GameObject timerOff;
	ulong lastChestOpen11;
	int chestCount2;
	ulong m;
	float secondsLet;

	public int val = 1;

	float msTowait = 60000; //60sec
	public GameObject gameoverPanelLockPick;
	public GameObject hintPanelLockPick;
	public GameObject skipButton;
	public AudioSource countDownSourceLockPick;


	// Use this for initialization
	void Start () {
		


		lastChestOpen11 = (ulong)System.DateTime.Now.Ticks;
		PlayerPrefs.SetString ("LastChestOpen11", System.DateTime.Now.Ticks.ToString ());

		chestCount2 = 1;

		lastChestOpen11 = ulong.Parse (PlayerPrefs.GetString ("LastChestOpen11"));

		if (PlayerPrefs.GetInt ("skipValue1") == 1)
		{
			skipButton.SetActive (true);
		}


	}

	// Update is called once per frame
	void Update() {

		if (hintPanelLockPick.activeSelf) return;
		ulong diff = ((ulong)System.DateTime.Now.Ticks - lastChestOpen11);
		m = diff / TimeSpan.TicksPerMillisecond;
		secondsLet = (msTowait - (float)m) / 1000.0f;
		string r = "";

		r += ((int)secondsLet / 60).ToString ("00") + ":";
		r += (secondsLet % 60).ToString ("00") + " ";
		countDownText.text = r;

		if (secondsLet <= 0) {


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
		lastChestOpen11 = (ulong)System.DateTime.Now.Ticks;
		countDownSourceLockPick.Play ();
	}
		

}
