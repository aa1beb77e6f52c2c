/*
 * Supplies steering in [-1, 1] from the "Horizontal" axis, through a static instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarInput : MonoBehaviour {

	public static CarInput instance;

	void Awake () {
		instance = this;
	}

	public virtual float Steering() {

		return Input.GetAxis ("Horizontal");
	}

	
}
