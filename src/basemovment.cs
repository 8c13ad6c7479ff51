/*
 * Turns a cannon base toward the ship around the vertical axis only. It turns while the range
 * detector reports tracking and the linked cannonmov is unlocked. A BOMB hitting the base sets
 * that lock, which stops the turning here and starts cannonmov's breakup.
 */
using UnityEngine;

public class basemovment : MonoBehaviour {
	public GameObject range_detector;
	public GameObject Cannonbit;
	private GameObject ship;
	private bool start_tracking;
	private shiptracking shtr;
	private cannonmov CM;
	private int cannonlok;
	
	public float lookspeed;
	
	// Use this for initialization
	void Start ()
	{
		shtr = range_detector.GetComponent<shiptracking>();
		ship = GameObject.FindGameObjectWithTag("ship");
		CM = Cannonbit.GetComponent<cannonmov>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		start_tracking = shtr.start_tracking;
		cannonlok = CM.cannonlok;
		if(start_tracking && cannonlok == 0)
		{
			Vector3 shipDirection = ship.transform.position - transform.position;
            
			Quaternion TargetRotation = Quaternion.LookRotation(shipDirection);
			// Scaling the blend factor by Time.deltaTime and lookspeed makes the turn gradual.
			Vector3 Rotation = Quaternion.Lerp(transform.rotation, TargetRotation, Time.deltaTime * lookspeed).eulerAngles;
			// Keeping only the yaw of the blended rotation keeps the base level.
			transform.rotation = Quaternion.Euler(0f, Rotation.y, 0f);
		}
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.transform.tag == "BOMB")
		{
			CM.cannonlok = 1;
		}
	}
}
