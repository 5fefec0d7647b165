using UnityEngine;

/// <summary>
/// A mine's blast: the player within this object's SphereCollider radius takes explosionDamage.
/// </summary>
public class MineExplosion : MonoBehaviour {

	public bool detonated;
	public float explosionDamage = 200f;

	public void MineTriggered(){
		detonated = true;
		FPSPlayer player = FindObjectOfType<FPSPlayer>();
		if(player && Vector3.Distance(player.transform.position, transform.position) <= GetComponent<SphereCollider>().radius){
			player.ApplyDamage(explosionDamage, transform, false);
		}
	}
}
