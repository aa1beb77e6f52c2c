using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Rotate : MonoBehaviour {

	public float horizontalAxis;
	public GameObject lockPick;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// This only stores the horizontal axis; nothing moves here.
		horizontalAxis = CrossPlatformInputManager.GetAxis ("Horizontal");
	}
}
