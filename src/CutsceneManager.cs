/*
 * Plays a timed four-panel cutscene, then loads scene index 1; once the saved cutScene count is
 * one or more, later starts load that scene at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CutsceneManager : MonoBehaviour {
	public GameObject Loading;
	public GameObject level2, level1, level3, level4;
	int CutSceneNO;

	void Start()
	{
		
		if (PlayerPrefs.GetInt ("cutScene") >= 1) {
			Loading.SetActive (true);
			Application.LoadLevel (1);
				}
		Time.timeScale = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
			Invoke ("MenuPress", 25);
			// Panels chain from here: level2 shows at 12 s, level3 at 20 s and level4 at 25 s,
			// when MenuPress also fires.
			Invoke ("level2Press" , 12);
			PlayerPrefs.GetInt ("cutScene");
			level1.SetActive (true);

	}
	public void MenuPress()
	{
		CutSceneNO++;
		PlayerPrefs.SetInt ("cutScene", CutSceneNO);
		if (CutSceneNO == 2) {
			CutSceneNO = 1;
		}
		Loading.SetActive (true);
		Application.LoadLevel (1);
			
	}
	void  level2Press()
	{
		level1.SetActive(false);
		level2.SetActive(true);
		Invoke("level3Press" , 8f);
	}
	void level3Press()
	{
		level2.SetActive(false);
		level3.SetActive(true);
		Invoke("Level4Press" , 5f);
	}
	void Level4Press()
	{
		level3.SetActive(false);
		level4.SetActive(true);
	}
}
