/*
 * Shows three dialogue objects in turn: the first on enable, the second NextDialogueTime seconds
 * later, the third NextDialogueTime1 seconds after that.
 */
using UnityEngine;

public class CutSceneDialouges : MonoBehaviour {

	public GameObject Dial1;
	public GameObject Dial2;
	public GameObject Dial3;

	public float NextDialogueTime;
	public float NextDialogueTime1;
	void OnEnable(){
		Dial1.SetActive(true);
		Invoke("NextDialoge",NextDialogueTime);
	}

	void  NextDialoge(){
		Dial2.SetActive(true);
		Invoke("NextDialoge1",NextDialogueTime1);
	}
	void  NextDialoge1(){
		Dial3.SetActive(true);
	}
}
