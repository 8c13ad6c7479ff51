/*
 * Aims a cannon barrel at the ship in pitch and yaw while its range detector reports tracking.
 * When cannonlok becomes 1, it breaks apart: it spawns fractured barrel, base and torus copies at
 * their marker positions and destroys the range detector. A BOMB hitting this barrel or the base
 * (through basemovment) sets that flag. The fractured copies are removed after four seconds.
 */
using UnityEngine;

public class cannonmov : MonoBehaviour {
	public GameObject range_detector;
	public GameObject cannonbitF;
	public GameObject BasebitF;
	public GameObject TorusF;
	public GameObject BasebitL;
	public GameObject TorusL;
	private GameObject ship;
	private bool start_tracking;
	private shiptracking st;
	public float lookspeed;
	public int WaitTime;
	public movment mov;
	/// <summary>
	/// 0 while the cannon is active, 1 after a bomb hit; it is public so basemovment can set it.
	/// </summary>
	public int cannonlok;
	// Use this for initialization
	void Start ()
	{
		st = range_detector.GetComponent<shiptracking>();
		ship = GameObject.FindGameObjectWithTag("ship");
		mov = ship.GetComponent<movment>();
		cannonlok = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		start_tracking = st.start_tracking;
		
		if(start_tracking && cannonlok == 0)
		{
			Vector3 shipDirection = ship.transform.position - transform.position;
            
			Quaternion TargetRotation = Quaternion.LookRotation(shipDirection);
			Vector3 Rotation = Quaternion.Lerp(transform.rotation, TargetRotation, Time.deltaTime * lookspeed).eulerAngles;
			// Keeps the pitch and yaw of the blended rotation and sets roll to zero, so the barrel
			// aims without twisting.
			transform.rotation = Quaternion.Euler(Rotation.x, Rotation.y, 0f);
		}
		if(cannonlok == 1)
		{
			GameObject cannonbomb = Instantiate(cannonbitF, transform.position, transform.rotation);
			// The base and torus pieces are placed at the BasebitL and TorusL markers, not at the
			// barrel's own position.
			GameObject basebomb = Instantiate(BasebitF, BasebitL.transform.position, BasebitL.transform.rotation);
			GameObject torusbomb = Instantiate(TorusF, TorusL.transform.position, TorusL.transform.rotation);
			Destroy(range_detector);
			Destroy(cannonbomb, 4);
			Destroy(basebomb, 4);
			Destroy(torusbomb, 4);
		}
	}
	
	void OnCollisionEnter(Collision col)
	{
		Debug.Log("cannon hit");
		// Only colliders tagged BOMB lock the cannon; any other hit just logs.
		if(col.transform.tag == "BOMB")
		{
			Debug.Log ("CannonHitbybomb");
			cannonlok = 1;
		}

	}
}
