using UnityEngine;

/// <summary>
/// Follow camera. It eases toward a point above and behind follower and keeps facing it.
/// </summary>
public class camove : MonoBehaviour {
	
	public float distanceback;
	public float distanceup;
	public float smoothing;
	public Transform follower;
	private Vector3 targetposition;
	public GameObject ship;
	public movment mov;
	private int cameralock;
	public int waittime;
	public int currenttime;
	public int lokC;
	bool GmOv;
	

	// Use this for initialization
	void Start () {
		ship = GameObject.FindGameObjectWithTag("ship");
		mov = ship.GetComponent<movment>();
		currenttime = 0;
		waittime = 100;
		lokC = 0;
		GmOv = mov.GO;
	}
	
	// Update is called once per frame
	public void Update () {
		cameralock = mov.cameralock;
		GmOv = mov.GO;
	}
	
	/// <summary>
	/// LateUpdate runs after every Update, so the camera follows where the ship ended up this
	/// frame.
	/// </summary>
	public void LateUpdate () {
		cameralock = mov.cameralock;
		GmOv = mov.GO;
		// Once frozen by cameralock or game over, the camera holds still for at least waittime
		// frames from the start of the freeze. Following resumes only after that, and only when
		// both flags are clear.
		if (cameralock == 0 && lokC == 0 && GmOv == false){
			//setting the camera line of sight
			targetposition = follower.transform.position + (follower.up * distanceup) - (follower.forward * distanceback);
			//moving the camera with the player
			transform.position = Vector3.Lerp(transform.position, targetposition, Time.deltaTime * smoothing);
			//doing some rotation magic to always look good when moving
			transform.LookAt(follower);
			currenttime = 0;
		}
		else{
			lokC = 1;
			if (currenttime == waittime){
				lokC = 0;
			}
			else{
			currenttime ++;
			}
		}
	}
}
