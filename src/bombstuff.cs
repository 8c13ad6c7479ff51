/*
 * Blinks two lights on a 100-frame cycle: off at frame 50, back on at 100. While the Bomb axis
 * reads below zero, it detonates. It spawns a sound emitter, a particle explosion and an Fbomb
 * object, each destroyed after a delay, then removes the bomb itself.
 */
using UnityEngine;

public class bombstuff : MonoBehaviour {
	
	public ParticleSystem explosion;
	private int counter;
	public GameObject light1;
	public GameObject light2;
	public GameObject Fbomb;
	public GameObject ExplosionNoiseObj;
	public AudioClip ExplosionS;
	// Use this for initialization
	void Start () {
		
		light1.SetActive(true);
		light2.SetActive(true);
	}
	
	void Update(){
		if (counter == 50)
		{
			light1.SetActive(false);
			light2.SetActive(false);
		}
		if(counter == 100)
		{
			light1.SetActive(true);
			light2.SetActive(true);
			// Resetting here restarts the cycle, so the counter stays between 0 and 100.
			counter = 0;
		}
		if(Input.GetAxis("Bomb") < 0f){
			GameObject ENO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
			ENO.GetComponent<AudioSource>().PlayOneShot(ExplosionS);
			Destroy(ENO,2);
			// The explosion effects are created at the bomb's position before the bomb is removed.
			GameObject bmb = Instantiate(explosion, transform.position, transform.rotation).gameObject;
			GameObject FB = Instantiate(Fbomb, transform.position, transform.rotation);
			Destroy(gameObject);
			Destroy(bmb,2);
			Destroy(FB,4);
		}

		counter++;
	}
}
