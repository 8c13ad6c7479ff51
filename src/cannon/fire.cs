/*
 * Reads mouse input each frame and spawns player projectiles. Primary fire spawns one bullet from
 * each of two emitters and destroys each after 4 seconds. Right mouse drops a bomb under the
 * object tagged "ship", but only while bombs remain and fewer than five "BombShell" objects exist.
 * Both actions are blocked whenever Time.timeScale is not 1, so nothing fires while the game is
 * paused.
 */
using UnityEngine;

public class fire : MonoBehaviour {
	public GameObject Bullet_Emitter;
	public GameObject Bullet_Emitter2;
	public GameObject Bullet;
	public GameObject Bomb;
	public GameObject ExplosionNoiseObj;
	public int Ammo;
	public int NumBombs;
	public AudioClip Shoot;
	public AudioClip PlantBomb;
	private AudioSource sources;
	
	// Use this for initialization
	void Start () {
		sources = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButtonDown("Fire1") && Ammo > 0 & Time.timeScale == 1f) {
			sources.PlayOneShot(Shoot);
			GameObject Tempobject = Instantiate (Bullet,Bullet_Emitter.transform.position, Bullet_Emitter.transform.rotation);
			GameObject Tempobject2 = Instantiate (Bullet, Bullet_Emitter2.transform.position, Bullet_Emitter2.transform.rotation);
			Destroy (Tempobject, 4);
			Destroy (Tempobject2, 4);
			// One Ammo pays for both bullets, so Ammo 10 gives 10 volleys, which is 20 bullets.
			Ammo --;
		}

			if (Input.GetKeyDown (KeyCode.Mouse1)) {
				GameObject[] BS;

				 int numberS = 0;
				// The live "BombShell" count caps bombs in the scene at five, whatever NumBombs
				// holds.
				BS = GameObject.FindGameObjectsWithTag ("BombShell");
				foreach(GameObject o in BS) {
					numberS ++;
				}//counting bombs

				if(NumBombs > 0 & Time.timeScale == 1f & numberS < 5){
					GameObject explosionSound_GO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
					// Play the bomb clip once through the sound GameObject
					explosionSound_GO.GetComponent<AudioSource>().PlayOneShot(PlantBomb);
					// Destroy the sound GameObject after 2 seconds
					Destroy (explosionSound_GO, 2.0F);
					Vector3 pos = GameObject.FindGameObjectWithTag("ship").transform.position;
					Quaternion rot = GameObject.FindGameObjectWithTag("ship").transform.rotation; 
					// These offsets are in world axes, not the ship's local axes, so the drop
					// point does not turn with the ship.
					pos.z -= 2f;
					pos.y -= 2f;
					Instantiate (Bomb, pos, rot);
					NumBombs --;
				}
			
		}
	}
}
