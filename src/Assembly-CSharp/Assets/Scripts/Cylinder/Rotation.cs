/*
 * Moves the cylinders with button-held flags. Each frame, up or down turns cylinder 1 degree about
 * y, and right or left moves cylinderBig 0.02 along y. These steps are per frame, not per second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Rotation : MonoBehaviour {

	public GameObject cylinder;
	public GameObject cylinderBig;
	private float rotationSpeed=1f;
	private float moveSpeed=0.02f;
	private bool checkUp;
	private bool checkDown;
	private bool checkRight;
	private bool checkLeft;
	public GameObject gameOver;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(checkUp)
		{
			cylinder.transform.Rotate (0f,rotationSpeed,0f);
		}
		if(checkDown)
		{
			cylinder.transform.Rotate (0f,-rotationSpeed,0f);
		}
		if(checkRight)
		{
			cylinderBig.transform.Translate(0,-moveSpeed,0);
		}
		if(checkLeft)
		{
			cylinderBig.transform.Translate(0,moveSpeed,0);
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="hit"){
		gameOver.SetActive(true);
		
		}
	}

	public void Restart()
	{
		
		SceneManager.LoadScene ("Cylinder");
	}

	/// <summary>
	/// 1 sets up and 2 sets down; any other value is ignored. A flag stays on until its matching
	/// Off call.
	/// </summary>
	public void RotateUp(int val)
	{

		if(val == 1)
		{
			checkUp = true;
		}
		if(val == 2)
		{
			Debug.Log ("down");
			checkDown = true;
		}
	}

	public void UpOff()
	{
		checkUp = false;
	}

	public void DownOff()
	{
		checkDown = false;
	}

	/// <summary>
	/// Right moves cylinderBig toward negative y. If both flags are on, the moves cancel out.
	/// </summary>
	public void Movement(int vals)
	{
		if(vals == 1)
		{
			checkRight = true;
		}
		if(vals == 2)
		{
			checkLeft = true;
		}
	}

	public void RightOff()
	{
		checkRight = false;
	}

	public void LeftOff()
	{
		checkLeft = false;
	}


}
