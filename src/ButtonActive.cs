using UnityEngine;
using UnityEngine.Advertisements;

public class ButtonActive : MonoBehaviour {
	public GameObject SkippLevelButton;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame, so the skip button appears and disappears as ad readiness changes.
		if(Advertisement.IsReady())
		{
			SkippLevelButton.SetActive(true);
		}
		else
		{
			SkippLevelButton.SetActive(false);
		}
	}
}
