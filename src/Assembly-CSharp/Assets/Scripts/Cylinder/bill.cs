using UnityEngine;

public class bill : MonoBehaviour {

	// Use this for initialization
	public Camera m_Camera;

	// Update is called once per frame
	void Update () {
		// Matches the camera's orientation so the object stays aligned to the screen.
		transform.LookAt (transform.position + m_Camera.transform.rotation * Vector3.forward, m_Camera.transform.rotation * Vector3.up);
	}
}
