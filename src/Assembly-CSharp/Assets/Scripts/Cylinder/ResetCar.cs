/*
 * Has an empty Start and takes no action each frame.
 */
using UnityEngine;

public class ResetCar : MonoBehaviour {

	void Start () {
		
	}
}
