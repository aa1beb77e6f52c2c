/*
 * Menu buttons that load scenes by name and open or close the comic and credits panels. The first
 * load goes to the "CutScene1" scene, the levels go to "Lock1", "Cylinder" and "terrain", and the
 * other comics go to "CutScene2" and "CutScene3".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIscript : MonoBehaviour {

	// Use this for initialization
	public GameObject secondComic;
	public GameObject creditPanel;
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Comic1()
	{
		SceneManager.LoadScene ("CutScene1");
	}

	public void Level1()
	{
		SceneManager.LoadScene ("Lock1");
	}

	public void Level2()
	{
		SceneManager.LoadScene("Cylinder");
	}

	public void Level3()
	{
		SceneManager.LoadScene("terrain");
	}

	public void NextComic()
	{
		secondComic.SetActive (true);
	}

	public void MainMenu()
	{
		SceneManager.LoadScene("Main Menu");
	}

	public void PlayTrailer()
	{
		// Plays the trailer file full screen with controls hidden. AspectFill fills the screen,
		// cropping if needed, on a black background.
		Handheld.PlayFullScreenMovie ("JarugandiTrailer.mp4",Color.black,FullScreenMovieControlMode.Hidden,FullScreenMovieScalingMode.AspectFill);
	}

	public void Comic2()
	{
		SceneManager.LoadScene ("CutScene2");
	}

	public void Comic3()
	{
		SceneManager.LoadScene ("CutScene3");
	}

	public void CreditOpen()
	{
		creditPanel.SetActive(true);
	}

	public void CreditClose()
	{
		creditPanel.SetActive(false);
	}
}
