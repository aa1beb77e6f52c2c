/*
 * Turns drags on a UI joystick into a direction on the XZ plane, with length no more than 1. It
 * also moves the knob image to match, and lifting the pointer resets both to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragControl : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{

	public Image bgImg;
	public Image inImg;
	public Vector3 InputDirection { set; get;}

	// Use this for initialization
	void Start () {

		InputDirection = Vector3.zero;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnDrag (PointerEventData ped)
	{
		

		Vector2 pos = Vector2.zero;
		if ( RectTransformUtility.ScreenPointToLocalPointInRectangle
			(bgImg.rectTransform, ped.position, ped.pressEventCamera, out pos))
		{
			// Divides by the background size, so the local point becomes a fraction of the width
			// and height.
			pos.x = (pos.x / bgImg.rectTransform.sizeDelta.x);
			pos.y = (pos.y/bgImg.rectTransform.sizeDelta.y);

			// With pivot 0, fractions 0 to 1 map to -1 to 1; for example, 150 on a 200-wide image
			// gives 0.75 and then 0.5. With pivot 1, the fractions run from -1 to 0, and adding 1
			// gives the same range.
			float x = (bgImg.rectTransform.pivot.x == 1) ? pos.x * 2 + 1 : pos.x * 2 - 1;
			float z = (bgImg.rectTransform.pivot.y == 1) ? pos.y * 2 + 1 : pos.y * 2 - 1;

			InputDirection = new Vector3(x, 0, z);
			// Normalising only past length 1 lets diagonal drags reach the rim but not go beyond
			// it.
			InputDirection = (InputDirection.magnitude > 1) ? InputDirection.normalized : InputDirection;

			// The knob moves at most a third of the background size from the centre.
			inImg.rectTransform.anchoredPosition = new Vector3 (InputDirection.x * (bgImg.rectTransform.sizeDelta.x / 3), InputDirection.z * (bgImg.rectTransform.sizeDelta.y / 3));

		}
	}

	public void OnPointerDown (PointerEventData ped)
	{
		OnDrag (ped);
	}

	public void OnPointerUp (PointerEventData ped)
	{
		InputDirection = Vector3.zero;
		inImg.rectTransform.anchoredPosition = Vector3.zero;
	}
}
