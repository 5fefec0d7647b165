/*
 * When the player enters, clears a PoisionArea's flag, so its damage ticks stop rescheduling.
 */
using UnityEngine;

public class SafeArea : MonoBehaviour {

	void Start()
	{

	}
	void OnTriggerEnter (Collider col ) {
		if(col.tag == "Player")
		{
			FindObjectOfType<PoisionArea>().isInPosionArea = false;
		}
	}
}
