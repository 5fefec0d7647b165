using UnityEngine;

public class DestroyMissile : MonoBehaviour {
	public GameObject Explosion;
	void OnTriggerEnter (Collider col ) {
		if(col.tag == "missile")
		{
		print("collid");
		Explosion.SetActive(true);
		// The missile is destroyed at once; the explosion shows four more seconds, then hides for the next missile.
		Destroy (col.gameObject);
		Invoke("DestroyExplosion" , 4f);
		}
		
	}
	void DestroyExplosion()
	{
	Explosion.SetActive(false);

	}
}
