/*
 * Gives buttons share and rate actions. Android sharing runs as a coroutine that waits for the end
 * of the frame. It then builds a plain-text ACTION_SEND intent carrying subject and body, wraps it
 * in a chooser and starts it from Unity's current activity. RateUs opens the store page.
 */
using System.Collections;
using UnityEngine;

public class ShareAndRate : MonoBehaviour
{
	public string subject = "Test game check";
	public string body = "https://play.google.com/store/apps/details?id=com.example.offroad.jeep.adventure";

	public void OnAndroidTextSharingClick()
	{
		StartCoroutine (ShareAndroidText ());
	}

	IEnumerator ShareAndroidText()
	{
		yield return new WaitForEndOfFrame ();

		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject =  new AndroidJavaObject ("android.content.Intent");
		// Call<AndroidJavaObject> fits here since setAction, setType and putExtra return the
		// Intent itself; those returned objects go unused.
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);


		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser",intentObject, "Share Via");
		currentActivity.Call ("startActivity", jChooser);
	}

	public void OniOSTextSharingClick()
	{
	}

	public void RateUs()
	{
		Application.OpenURL ("market://details?id=com.examplestudio.commando");
	}
}
