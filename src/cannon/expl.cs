using UnityEngine;

public class expl : MonoBehaviour {
	private Vector3 pos;
	private Quaternion rot;
	public GameObject Part_System;
	public int lok;
	public GameObject ExplosionNoiseObj;
	public AudioClip ExplosionN;

	// Update is called once per frame
	void Update () {
		if(lok == 200)// if the shell has not hit anything, it keeps flying and explodes through the timer even though it doesent hit anything
			// like explode "out of thin air"
			
		{
			pos = transform.position;
			rot = transform.rotation; 
			GameObject explosionSound_GO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
			// Play the explosion clip once through the sound GameObject
			explosionSound_GO.GetComponent<AudioSource>().PlayOneShot(ExplosionN);
			// Destroy the sound GameObject after 2 seconds
			Destroy (explosionSound_GO, 2.0F);
			// Destroy takes effect at the end of the frame, so the particle spawn below still
			// runs.
			Destroy(gameObject);
			GameObject spawn = Instantiate (Part_System, pos, rot);

			Destroy (spawn, 1f);
						
						} else {
			// lok counts frames, not seconds, so the shell's lifetime before the timed explosion
			// depends on frame rate.
			lok++;
			// One unit along local negative z per frame, not scaled by deltaTime.
			transform.Translate(0,0,-1);
			}
		}
	void OnCollisionEnter(Collision col){
		// A bullet touching a ship passes through silently; every other contact explodes.
		if(col.transform.tag == "ship" & gameObject.transform.tag == "bullet"){
		}
		else{
			GameObject explosionSound_GO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
			// Play the explosion clip once through the sound GameObject
			explosionSound_GO.GetComponent<AudioSource>().PlayOneShot(ExplosionN);
			// Destroy the sound GameObject after 2 seconds
			Destroy (explosionSound_GO, 2.0F);

	
		pos = transform.position;
		rot = transform.rotation; 
		Destroy (gameObject,0f);
		GameObject spawn = Instantiate (Part_System, pos, rot);
		Destroy (spawn, 1f);
			
		}
	}
}
