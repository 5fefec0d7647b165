using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows an ad through the ad service when one is ready.
/// </summary>
public class AdManagerNew : MonoBehaviour {

	public static void Ads(){
		if(Advertisement.IsReady()){
			Advertisement.Show();
		}
	}

	public static void VideoAds(){
		if(Advertisement.IsReady("rewardedVideo")){
			Advertisement.Show("rewardedVideo");
		}
	}
}
