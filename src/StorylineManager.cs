/*
 * On first play, types a storyline into a Text one character every 0.04 seconds, starting after
 * one second. Once CloseStoryLine stores firstplay as 1, later starts load MainMenu instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[RequireComponent (typeof(AudioSource))]
public class StorylineManager : MonoBehaviour {
	public Text storylineText;
	public string storylineStatements;
	public char []storyLineCharArray;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("firstplay")==0)
		{
			Invoke("InitStoryline",1f);
		}
		else if(PlayerPrefs.GetInt("firstplay")==1)
		{
			SceneManager.LoadScene("MainMenu");
		}
	}
	public void CloseStoryLine()
	{
		PlayerPrefs.SetInt("firstplay",1);
	}
	void InitStoryline()
	{
		storyLineCharArray = storylineStatements.ToCharArray();
		storylineText.text = string.Empty;
		StartCoroutine(StartTypeWritter());
	}

	IEnumerator StartTypeWritter()
	{
		for(int index = 0 ; storyLineCharArray.Length > index ; index++)
		{
			storylineText.text += string.Empty+ storyLineCharArray[index];	
			// The break skips the wait after the final character, so a 10-character text finishes
			// after nine waits, 0.36 seconds.
			if(index == storyLineCharArray.Length - 1)
			{
				break;
			}
			yield return new WaitForSeconds(0.04f);

		}

	}

}
