using UnityEngine;

public class jetflames : MonoBehaviour {
	public Transform flame1;
	public Transform lamp1;
	public GameObject ship;
	private movment sh;
	private float tper;// flames for the jets
	// Use this for initialization
	void Start () {
		flame1.GetComponent<ParticleSystem>().enableEmission = false;
		lamp1.GetComponent<Light>().intensity = 0f; 
		sh = ship.GetComponent<movment> ();


		}
	
	// Update is called once per frame
	void Update () {
		tper = sh.Tper;
		// The jets stay lit whenever Tper is non-zero, including while it decays back to zero.
		if (tper != 0) {
			flame1.GetComponent<ParticleSystem>().enableEmission = true;
		
			lamp1.GetComponent<Light>().intensity = 0.7f; 
		}
		if (tper == 0) {
			flame1.GetComponent<ParticleSystem>().enableEmission = false;
			lamp1.GetComponent<Light>().intensity = 0f; 
		}
	}
}
