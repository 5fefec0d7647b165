/*
 * Two seconds after hitting a Metal-tagged object, this rigidbody turns on gravity and gets a
 * small push.
 */
using UnityEngine;

public class barriersBlast : MonoBehaviour {
	public Rigidbody rb;
	 

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "Metal")
		{
			Invoke("useGravity" , 2f );
		}
	}
	void useGravity()
	{
		rb.useGravity = true;
		rb.AddForce(0.02f,0.02f,0.00f);
	}
}
