/*
 * Shows one of two sound icons and flips the global audio pause. The calls must alternate to match
 * the icons.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public GameObject disablemusic;
	public GameObject enablemusic;

	public void OnSoundDisable()
	{
		disablemusic.SetActive (true);
		enablemusic.SetActive (false);
		AudioListener.pause = !AudioListener.pause;
	}

	public void OnSoundEnable()
	{
		enablemusic.SetActive (true);
		disablemusic.SetActive (false);
		AudioListener.pause = !AudioListener.pause;
	}
}
