/*
 * Replaces the meteor with a fractured copy at the same position, rotation and scale when an
 * object tagged bullet or BOMB hits it. It plays the break sound from a short-lived spawned
 * emitter, pushes the pieces outward and removes the meteor. Both branches do the same work and
 * differ only in when the meteor is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Meteor : MonoBehaviour {

	/// <summary>
	/// Prefab spawned in the meteor's place; its child rigidbodies are the pieces that get the
	/// explosion force.
	/// </summary>
	public GameObject fracturedm;
	private Vector3 mL;
	private Quaternion mR;
	public AudioClip Breaking;
	/// <summary>
	/// A separate emitter is spawned so the sound keeps playing after the meteor is gone; it is
	/// destroyed after 2 seconds.
	/// </summary>
	public GameObject BreakingNoiseObject;

	void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.tag == "bullet")
		{
			mL = transform.position;
			mR = transform.rotation;	
			GameObject mfb = Instantiate(fracturedm,mL,mR);
			mfb.transform.localScale = gameObject.transform.localScale;
			GameObject BNO1 = Instantiate(BreakingNoiseObject, transform.position, transform.rotation);
			BNO1.GetComponent<AudioSource>().PlayOneShot(Breaking);
			Destroy(BNO1, 2);
			// Unity carries out Destroy at the end of the frame, so transform.position can still
			// be read in the loop below.
			Destroy(gameObject);
			Rigidbody[] pieces = mfb.GetComponentsInChildren<Rigidbody>();

			for (int i=0; i<42; i++) 
			{
				// add some explosive force with a radius of 1
				pieces[i].AddExplosionForce(1000,transform.position, 1);
			}
			Destroy(mfb, 7);
		}
		if(col.gameObject.tag == "BOMB")
		{
			mL = transform.position;
			mR = transform.rotation;	
			GameObject mfb = Instantiate(fracturedm,mL,mR);
			mfb.transform.localScale = gameObject.transform.localScale;
			GameObject BNO = Instantiate(BreakingNoiseObject, transform.position, transform.rotation);
			BNO.GetComponent<AudioSource>().PlayOneShot(Breaking);
			Destroy(BNO, 2);
			Rigidbody[] pieces = mfb.GetComponentsInChildren<Rigidbody>();

			for (int i=0; i<42; i++) 
			{
				// add some explosive force with a radius of 1
				pieces[i].AddExplosionForce(1000,transform.position, 1);
			}
			Destroy(mfb, 7);
			Destroy(gameObject);
		}
	}
}
