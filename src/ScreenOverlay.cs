/*
 * Shows ammo and bomb counts read once from the ship's fire component, then counts them down
 * locally on input instead of reading them again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenOverlay : MonoBehaviour {
	public Text Ammo;
	public Text BombAm;
	private int currentAmmo;
	private int currentBombs;
	private fire fr;
	// Use this for initialization
	void Start () {
		fr = GameObject.FindGameObjectWithTag("ship").GetComponent<fire>();
		currentAmmo = fr.Ammo;
		currentBombs = fr.NumBombs;
		Ammo.text = "Ammo: " + currentAmmo;
		BombAm.text = "Bombs: " + currentBombs;
	}

	void Update(){
		if(Input.GetButtonDown("Fire1")){
			// The count only goes down while it is above zero, so the shown ammo stops at 0.
			if(currentAmmo > 0){
				currentAmmo -= 1;
				Ammo.text = "Ammo: " + currentAmmo;
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Mouse1)){
			
			GameObject[] bombs;
			int bombCount = 0;
			bombs = GameObject.FindGameObjectsWithTag("BombShell");
        	foreach(GameObject b in bombs){
			    bombCount++;
			}
			
			// A bomb press only counts while fewer than five BombShell objects exist; with five
			// present, the count stays the same.
			if(currentBombs > 0 && bombCount < 5){
				currentBombs -= 1;
				BombAm.text = "Bombs: " + currentBombs;
			}
		}
	}
}
