/*
 * Controls the player ship and its lives. Each frame it zeroes the Rigidbody velocity, reads the
 * input axes and the scroll wheel, then rotates the ship and moves it along local -z by an amount
 * scaled by the throttle Tper. Collisions lower health. At zero health with lives left, it spawns
 * explosion effects, puts the ship back at its start pose and takes one life. At zero lives, GO
 * shows the game-over panel. Input and respawn are skipped while GO is set or camove's lokC is
 * nonzero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class movment : MonoBehaviour {
	public ShieldScript SS; 
	public float speed;// speed + moving in 3 axis
	public float xmov;
	public float ymov;
	public float zmov;
	public float thrust;
	public float MouseS;
	public float smoothing;
	public float maxspeed;
	public float Tinc;// speed incresment
	public Rigidbody ship;
	public Transform cam;
	/// <summary>
	/// Throttle in percent, ramped by Tinc each frame and read by jetflames; it can step past 100
	/// or below 0 by less than Tinc.
	/// </summary>
	public float Tper;

	public float fullhealth;
	private Vector3 SpawnL;// the spawn loaction
	private Vector3 ShipL; // ship location to be used for the effects
	private Quaternion SpawnR;
	private Quaternion ShipR;
	
	public int lives;
	public GameObject fship;
	public GameObject Part_System;
	public GameObject GameOver;

	public int health;
	public int maxhealth;
	public Image healthbar;
	public Image speedbar;
	public bool GO;

	public int cameralock; // to know if the camera should work or not

	public camove camMove;
	private int lokC;
	public float currentspeed;

		private AudioSource sources;
public AudioClip ShipExploding;
		public GameObject ExplosionObj;
	public void Start () {
		SS = gameObject.GetComponent<ShieldScript>(); 
		Cursor.lockState = CursorLockMode.Locked;
		Tper = 0.0f;
		SpawnL = transform.position;
		SpawnR = transform.rotation;
		GameOver.gameObject.SetActive (false);
		// fullhealth is the health bar width in pixels; at 50 per hit, three hits empty a 150-wide
		// bar.
		fullhealth = 150f;
		health = maxhealth;
		cameralock = 0;
		camMove = cam.GetComponent<camove> ();
		lokC = camMove.lokC;
		currentspeed = 25;
		Time.timeScale = 1;
		sources = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	public void Update () {
		lokC = camMove.lokC;
		Rigidbody r = gameObject.GetComponent<Rigidbody> ();
		// Velocity is cleared so collisions cannot push or spin the ship; all motion comes from
		// Rotate and Translate.
		r.velocity = Vector3.zero;
		r.angularVelocity = Vector3.zero;
				if(!GO & lokC == 0 )
		{	cameralock = 0;
		ymov = Input.GetAxis("Vertical");
		xmov = Input.GetAxis("Horizontal");
		zmov = Input.GetAxis("rotate");
		thrust = Input.GetAxis("thrust");
		MouseS = Input.GetAxis ("Mouse ScrollWheel");//use this to controll the speed

		if (thrust >0)
		{
			thrust = thrust *-1;
		} //make the sign right
				// Scroll changes speed freely inside (0, maxspeed); once at or past a bound, only
				// scroll back toward the range counts. With maxspeed 50, 49.95 + 0.1 gives 50.05,
				// and then only negative scroll applies. The bar width is 3 px per unit.
				if (currentspeed < maxspeed & currentspeed > 0) {
			currentspeed = currentspeed + MouseS; // changing the speed without having the mouse wheel effecting thigs
			speedbar.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, currentspeed * 3);

				} else {
			if(currentspeed >= maxspeed & MouseS<0)
				{
				currentspeed = currentspeed + MouseS;
					speedbar.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, currentspeed *3);
				}
			if(currentspeed <=0 & MouseS>0)
			{
			 	currentspeed = currentspeed + MouseS;
				speedbar.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, currentspeed *3);
			}
		}
	

	
		transform.Rotate(-ymov *smoothing* Time.deltaTime,xmov * smoothing*Time.deltaTime,zmov * smoothing* Time.deltaTime); // all the ship moment in 3 axis over a time area
		// Units per second are Tper/100 × currentspeed, so Tper 50 and speed 25 give 12.5.
		transform.Translate(0,0,-(Tper/100*currentspeed)*Time.deltaTime);// moving the ship with the limits that earlier was stetted

		if(Input.GetKey(KeyCode.LeftShift)) {
			if(Tper <100)
			{
			Tper = Tper + Tinc;
			}
		}
		else {
			if(!sources.isPlaying) sources.Play();
			if(Tper >0)
			{
			Tper = Tper - Tinc;
			}
		}

		// GO never clears here, so from the next frame the input block is skipped for good.
		if(lives == 0){
		GO = true;
		}
		if(lives > 0 && health <= 0) {	

			// The death pose is saved before the reset below, so the wreck fship spawns where the
			// ship died.
			ShipL = transform.position;
			ShipR = transform.rotation;
			GameObject explosionSound_GO = Instantiate(ExplosionObj, transform.position, transform.rotation);
			// Play the explosion clip once through the sound GameObject
			explosionSound_GO.GetComponent<AudioSource>().PlayOneShot(ShipExploding);
			// Destroy the sound GameObject after 2 seconds
			Destroy (explosionSound_GO, 2.0F);
			GameObject spawn = Instantiate (Part_System, transform.position, transform.rotation);
			spawn.transform.localScale.Equals(ship);
			Destroy (spawn, 1f);
			transform.position = SpawnL;
			transform.rotation = SpawnR;
			GameObject shipexplosion = Instantiate (fship, ShipL, ShipR);
			Destroy (shipexplosion, 2f);

			Tper = 0f;
			Rigidbody r2 = ship.GetComponent<Rigidbody> ();
			r2.velocity = Vector3.zero;
			lives --;
			health = maxhealth;
			fullhealth = 150;
			healthbar.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, fullhealth);
			
			// Set after a respawn and cleared again on the next frame that passes the GO/lokC
			// check.
			cameralock = 1;
		}
				}
		if (GO) {
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
			GameOver.gameObject.SetActive (true);
		}
		// Nothing in this class sets Invincible back to 0.
		if (Input.GetKeyDown(KeyCode.RightShift)) {
			SS.Invincible = 1;
		}
	}
		/// <summary>
		/// "tracking" kills outright. "BOMB" sets health to 0 and also takes the non-bullet branch,
		/// so it shrinks the bar too. Any other tag except "bullet" costs 1 health and 50 bar
		/// pixels.
		/// </summary>
		public void OnCollisionEnter(Collision col){
		if(SS.Invincible == 1){
		
		}else if(col.transform.tag == "tracking"){
		health = 0;
		} else {
		if(col.transform.tag == "BOMB"){
		health = 0;
		}
			if(col.transform.tag != "bullet"){
		fullhealth -= 50;
		health--;
		healthbar.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, fullhealth);
			}
		}
				}
					/// <summary>
					/// The string parameter is ignored; a fixed scene name is loaded.
					/// </summary>
					public void RetryBtn1(string Level1){
		SceneManager.LoadScene ("Level1");
	}
		public void RetryBtn2(string Level2){
		SceneManager.LoadScene ("Level2");
	}
	public void RetryBtn3(string Level3){
		SceneManager.LoadScene ("Level3");
	}
	public void RetryBtn4(string Level4){
		SceneManager.LoadScene ("Level4");
	}
	public void RetryBtnFreeMode(string FreeMode){
		SceneManager.LoadScene ("FreeMode");
	}
	}
