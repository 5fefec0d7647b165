using UnityEngine;

/// <summary>
/// Turns on the fire particles when EnableFire is called.
/// </summary>
public class FireEnable : MonoBehaviour {

	public GameObject fireParticals;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void EnableFire(){
		fireParticals.SetActive(true);
	}
}
