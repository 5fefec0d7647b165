/*
 * Hides a blast effect and its camera until BlastPress shows both, then reports level failure to
 * GuiManager five seconds later.
 */
using UnityEngine;

public class BlastArea : MonoBehaviour {
	public GameObject Blast;
	public GameObject blastCam;
	// Use this for initialization
	void Start () {
		blastCam.SetActive(false);
		Blast.SetActive(false);
	}

	public void BlastPress()
	{
		print("Blast");
		Blast.SetActive(true);
		blastCam.SetActive(true);
		Invoke("LevelFailed",5f);
	}
	void LevelFailed()
	{
		GuiManager.instance.OnFailed();
	}
}
