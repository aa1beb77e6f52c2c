using UnityEngine;

public class car : MonoBehaviour {

	// Use this for initialization
	public Rigidbody carRigid;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Velocity is overwritten every frame: a constant 1 unit per second along the facing
		// direction.
		carRigid.velocity = transform.forward * 1;
		
	}
}
