using UnityEngine;

public class PoisionArea : MonoBehaviour {

	public bool isInPosionArea;

	void Start()
	{

	}
	void OnTriggerEnter (Collider col ) {
		if(col.tag == "Player")
		{
			isInPosionArea = true;
		// The first tick comes five seconds after entering; each tick reschedules itself while the
		// flag holds. Entering again while the ticks run keeps the one chain.
		if(!IsInvoking("ApplyDamage"))
			Invoke("ApplyDamage",5f);
		}
		else{
			// Any other collider entering clears the flag and stops the ticks.
			isInPosionArea = false;
		}
	}
	void ApplyDamage()
	{
		if(isInPosionArea)
		{
		FindObjectOfType<FPSPlayer>().ApplyDamage(20f ,null ,false);
		Invoke("ApplyDamage",5f);
		}
	}
	
}
