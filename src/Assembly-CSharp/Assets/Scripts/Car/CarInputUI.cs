/*
 * Steers from two on-screen buttons instead of an axis. The value eases toward -1, 0 or 1 with
 * SmoothDamp.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CarInputUI : CarInput {

	public Button leftButton;
	public Button rightButton;

	bool isLeftDown;
	bool isRightDown;

	float steeringValue;
	float steeringVelocity;

	public override float Steering() {

		return steeringValue;
	}

	void Update () {

		// When both buttons are held, the value is left frozen where it is, not pulled toward
		// zero.
		if ( isLeftDown && isRightDown) return;

		int steeringTarget = 0;
		if ( isLeftDown ) steeringTarget = -1;
		else if ( isRightDown ) steeringTarget = 1;
		// The 0.2-second smoothing time means a tap gives only part of a full turn.
		steeringValue = Mathf.SmoothDamp (steeringValue, steeringTarget, ref steeringVelocity, 0.2f);
	}

	public void OnLeftDown(PointerEventData eventData) {
		isLeftDown = true;
	}

	public void OnLeftUp(PointerEventData eventData) {
		isLeftDown = false;
	}

	public void OnRightDown(PointerEventData eventData) {
		isRightDown = true;
	}

	public void OnRightUp(PointerEventData eventData) {
		isRightDown = false;
	}
}
