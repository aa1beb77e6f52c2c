using UnityEngine;

public class TrafficSpawn : MonoBehaviour {

	public GameObject[] civilianAi;
	public int wayPoint;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {


		
		
	}

	public void OnTriggerEnter( Collider other)
	{
		if(other.tag == "collider")
		{
			// Each collider trigger enables the next AI in array order.
			civilianAi [wayPoint].SetActive (true);
			wayPoint = wayPoint +1;

		}
	}
}
