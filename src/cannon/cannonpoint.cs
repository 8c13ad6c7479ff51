using UnityEngine;

public class cannonpoint : MonoBehaviour {
	public Transform crosshair;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Re-aims every frame so the cannon keeps following a moving crosshair.
		transform.LookAt (crosshair);
	}

}
