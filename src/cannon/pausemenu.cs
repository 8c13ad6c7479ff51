using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI; 

public class pausemenu : MonoBehaviour {
	public Transform pm;
	public GameObject Controls;
	public GameObject ExplosionNoiseObj;
	public AudioClip Boop1;
	// Update is called once per frame
	void Update () {
		// Escape is ignored while the controls screen is open; only its back button leaves it.
		if(Input.GetKeyDown(KeyCode.Escape) & !Controls.activeInHierarchy)
		{
						GameObject explosionSound_GO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
			// Play the click clip once through the sound GameObject
			explosionSound_GO.GetComponent<AudioSource>().PlayOneShot(Boop1);
			// Destroy the sound GameObject after 2 seconds
			Destroy (explosionSound_GO, 2.0F);
			// Pausing sets timeScale to 0, which also stops player fire and cannon shots, since
			// both require timeScale 1.
			if(pm.gameObject.activeInHierarchy == false)
			{
			pm.gameObject.SetActive (true);
			Time.timeScale = 0f;
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
		}
		else
		{
			pm.gameObject.SetActive (false);
			Time.timeScale = 1f;
			Cursor.lockState = CursorLockMode.Locked;
		}

		}
	}
	public void GoBackBtn2(string MainMenue){
		// timeScale is not restored here; movment.Start sets it back to 1 when a level with that
		// script loads.
		SceneManager.LoadScene ("MainMenue");
	}
		public void ResumeBtn(){
		GameObject explosionSound_GO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
		// Play the click clip once through the sound GameObject
		explosionSound_GO.GetComponent<AudioSource>().PlayOneShot(Boop1);
		// Destroy the sound GameObject after 2 seconds
		Destroy (explosionSound_GO, 2.0F);
		pm.gameObject.SetActive (false);
		Cursor.lockState = CursorLockMode.Locked;
		Time.timeScale = 1f;
	}
	public void ControlsBTN(){
		GameObject explosionSound_GO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
		// Play the click clip once through the sound GameObject
		explosionSound_GO.GetComponent<AudioSource>().PlayOneShot(Boop1);
		// Destroy the sound GameObject after 2 seconds
		Destroy (explosionSound_GO, 2.0F);
		// The controls screen replaces the pause panel while time stays frozen.
		pm.gameObject.SetActive (false);
			
				Controls.SetActive (true);
		
	}
	public void GoBackBtnC(){
		GameObject explosionSound_GO = Instantiate(ExplosionNoiseObj, transform.position, transform.rotation);
		// Play the click clip once through the sound GameObject
		explosionSound_GO.GetComponent<AudioSource>().PlayOneShot(Boop1);
		// Destroy the sound GameObject after 2 seconds
		Destroy (explosionSound_GO, 2.0F);
		// Returns to the pause panel, still paused.
		pm.gameObject.SetActive (true);
		Controls.SetActive (false);
	}
}
