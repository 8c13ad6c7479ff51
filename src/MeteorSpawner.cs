/*
 * When the scene starts, spawns one Meteor prefab at the position and rotation of each object
 * tagged MeteorSpawner.
 */
using UnityEngine;

public class MeteorSpawner : MonoBehaviour {
	public GameObject[] MSpawners;
	public GameObject Meteor;
	
	// Use this for initialization
	void Start () {
		MSpawners = GameObject.FindGameObjectsWithTag("MeteorSpawner");
		foreach(GameObject spawn in MSpawners)
		{
			GameObject meteor = Instantiate(Meteor, spawn.transform.position, spawn.transform.rotation);
			// With integer arguments, Random.Range leaves out the maximum, so each axis is scaled
			// independently from 3 to 14.
			meteor.transform.localScale = new Vector3(Random.Range(3, 15), Random.Range(3, 15), Random.Range(3, 15));
		}
	}
}
