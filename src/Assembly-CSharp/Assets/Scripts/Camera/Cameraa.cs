using UnityEngine;

public class Cameraa : MonoBehaviour {

	// Use this for initialization
	public GameObject car;
	public float carX;
	public float carY;
	public float carZ;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		carX = car.transform.eulerAngles.x;
		carY = car.transform.eulerAngles.y;
		carZ = car.transform.eulerAngles.z;

		// Only the car's yaw is followed; pitch and roll are held at zero.
		transform.eulerAngles = new Vector3 (carX - carX, carY, carZ - carZ);
		
	}
}
