/*
 * Each physics step stores the "Horizontal" input in the static movement and slides cylinderInner
 * along its local z by 0.01 per unit.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class RightLeftMovement : MonoBehaviour {

	[SerializeField] float moveSpeed = 0.7f ;
	public static float movement;
	public GameObject cylinderInner;

	void FixedUpdate () 
	{
		movement = CrossPlatformInputManager.GetAxis ("Horizontal");
		cylinderInner.transform.Translate (0, 0, movement * 0.01f);

	}

	void Update () {
		
	}
}
