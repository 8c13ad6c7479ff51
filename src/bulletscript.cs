using UnityEngine;

public class bulletscript : MonoBehaviour {
	private GameObject ship;

	// Use this for initialization
	void Start ()
	{
		ship = GameObject.FindGameObjectWithTag("ship");
		transform.LookAt(ship.transform);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// "tracking" bullets re-aim at the ship every frame and move at 80 units/s. "nottracking"
		// bullets keep the heading set in Start and move at 100.
		if(gameObject.tag == "tracking")
		{
			transform.LookAt(ship.transform);
			transform.Translate(0,0,Time.deltaTime*80);
		}
		if(gameObject.tag == "nottracking")
		{
			transform.Translate(0,0,Time.deltaTime*100);
		}
	}
}
