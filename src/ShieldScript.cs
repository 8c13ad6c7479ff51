/*
 * Runs a shield timed in frames. When the cooldown is full, R raises the shield and resets both
 * counters. After that, each frame moves the counters forward, drops the shield after uselength
 * frames, and widens the cooldown bar back to 150.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShieldScript : MonoBehaviour {
	public float uselength;
	public float currentuselength;
	public float cooldownlength;
	public float currentcooldown;
	public Image CoolDownBar;
	public Text ShieldsUp;
	private float barcounter;
	public int Invincible;
	
	// Use this for initialization
	void Start () {
		barcounter = 150f;
		Invincible = 0;
	}
	
	void Update ()
	{
		if(currentcooldown == cooldownlength)
		{
			barcounter = 150f;
			if (Input.GetKeyDown(KeyCode.R)){
				Invincible = 1;
				ShieldsUp.text = "SHIELDS UP";
				currentcooldown = 0;
				currentuselength = 0;
				barcounter = 0;
			}
		}
		else{
			if(uselength == currentuselength){
				ShieldsUp.text = "SHIELDS DOWN";
				Invincible = 0;
			}
			else{
			currentuselength ++;
			}
			currentcooldown ++;
			// The bar width is proportional to the cooldown; for example, cooldownlength 300 with
			// currentcooldown 150 gives 75.
			barcounter = ((currentcooldown/cooldownlength)* 150f);
			CoolDownBar.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, barcounter);
		}
	}
}
