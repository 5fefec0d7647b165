/*
 * Reports level completion to LevelManager when the player enters this trigger.
 */
using UnityEngine;

public class WeaponArea : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		
	}
	void OnTriggerEnter (Collider col ) {
		if(col.tag == "Player")
		{
		LevelManager.instance.LevelComplete();
		}
	}
}
