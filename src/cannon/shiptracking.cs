/*
 * Fires a turret while the ship is inside its trigger. lok counts frames up to WaitTime; on that
 * frame it plays the cannon sound, spawns a bullet at the emitter with CannonRotation's rotation
 * and resets to 0. Counting pauses whenever timeScale is not 1.
 */
using UnityEngine;
public class shiptracking : MonoBehaviour {
	public bool start_tracking;
	public Transform BulletEmmiter;
	public GameObject bullet;
	public Transform ship;
	public int lok;
	public GameObject CannonRotation;
	public GameObject ExplosionNoiseObj;
	public AudioClip CannonFire;
	public int WaitTime;// so the delay can be fine tuned easily

	void Update () {
		if(start_tracking == true){
			// The delay is counted in frames, not seconds: WaitTime 119 fires every 120 frames,
			// about 2 s at 60 fps.
			if (lok == WaitTime & Time.timeScale == 1f)
				{
				GameObject explosionSound_GO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
				// Play the cannon clip once through the sound GameObject
				explosionSound_GO.GetComponent<AudioSource>().PlayOneShot(CannonFire);
				// Destroy the sound GameObject after 2 seconds
				Destroy (explosionSound_GO, 2.0F);
					Instantiate (bullet, BulletEmmiter.transform.position,CannonRotation.transform.rotation);


							lok = 0;
				
						}
				 else if(Time.timeScale == 1f){lok ++;
				}
					}
		
	}
	public void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "ship") {
				start_tracking = true;
			Debug.Log ("Enter Range");
		}
	}
	public void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "ship") {
				start_tracking = false;
				Debug.Log ("exit range");
			// Resetting here makes re-entry wait the full delay before the first shot.
			lok = 0;
		}


		}



}
