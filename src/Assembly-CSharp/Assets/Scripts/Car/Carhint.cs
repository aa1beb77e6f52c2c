/*
 * Freezes game time while the hint shows; Play hides the hint and resumes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Carhint : MonoBehaviour {

	public GameObject hintCar;
	// Use this for initialization
	void Awake () {

		Time.timeScale = 0;
		
	}

	public void Play()
	{
		hintCar.SetActive (false);
		Time.timeScale = 1;
	}
}
