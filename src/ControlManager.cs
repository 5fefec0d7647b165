/*
 * Turns keyboard keys and UI button callbacks into flags on one shared InputControl. Paired
 * Down/Up methods set and clear matching hold and press flags. Start also loads touch sensitivity
 * from PlayerPrefs, writing 0.1 on first run.
 */
using UnityEngine;

public class ControlManager : MonoBehaviour {

	public static ControlManager instance { get; set; }
	public InputControl inputInstance;
	[Range(0.1f,0.5f)]
	public float touchSenstivity;

	void Awake(){
		instance = this;
	}

	void Start () {
		// This flips both camera flags once at startup, so play begins opposite to their inspector
		// values, and each C press flips them again.
		ToggleCamDown();

		if(!PlayerPrefs.HasKey("touchsenstivity")){
			PlayerPrefs.SetFloat("touchsenstivity",0.1f);
	        Debug.Log("Touch Sentivity : " + PlayerPrefs.GetFloat("touchsenstivity"));  
		}
		// The stored value is clamped to the slider range, e.g. a saved 0.8 becomes 0.5.
		touchSenstivity = Mathf.Clamp(PlayerPrefs.GetFloat("touchsenstivity"),0.1f,0.5f);
	}

	void Update () {

		if(Input.GetKeyDown(KeyCode.C)){
			ToggleCamDown();
		}

		
		if(Input.GetKeyDown(KeyCode.F)){
			FireDown();
		}
		if(Input.GetKeyUp(KeyCode.F)){
			FireUp();
		}

	}



	public void FireDown(){
			inputInstance.fireHold=true;
	}
	public  void FireUp()
	{
		inputInstance.fireHold=false;

	}

	//Using object
	public void UseDown()
	{
		inputInstance.useHold = true;
		inputInstance.usePress = true;
	}
	public void UseUp()
	{
		inputInstance.useHold = false;
		inputInstance.usePress = false;
	}
	//Zooming camera
	public void ZoomDown()
	{
		inputInstance.zoomHold = true;
		inputInstance.zoomPress = true;
		
	}
	public void ZoomUp()
	{
		inputInstance.zoomHold = false;
		inputInstance.zoomPress = false;
		
	}
	//reload weapon
	public void ReloadDown()
	{
		inputInstance.reloadPress = true;
		
	}
	public void ReloadUp()
	{
		inputInstance.reloadPress = false;
		
		
	}
	//jumping character
	public void JumpDown()
	{
		inputInstance.jumpHold = true;
		inputInstance.jumpPress = true;
		
	}
	public void JumpUp()
	{
		inputInstance.jumpHold = false;
		inputInstance.jumpPress = false;
		
	}
	//switching weapons
	public void SwitchWeaponDown()
	{
		inputInstance.selectNextPress = true;
	}
	public void SwitchWeaponUp()
	{
		inputInstance.selectNextPress = false;
	}
	//Sprinting character
	public void Run()
	{
		// This toggles instead of holding, so one tap starts sprinting and the next tap stops it.
		inputInstance.sprintHold = !inputInstance.sprintHold;
	}
	public void GernadeThrowDown(){
		// One grenade is spent when the button is pressed, e.g. a count of 2 becomes 1; at 0,
		// grenadeHold stays false.
		if(PlayerPrefs.GetInt("gernade")>0){
			inputInstance.grenadeHold=true;
			PlayerPrefs.SetInt("gernade",PlayerPrefs.GetInt("gernade")-1);
		}

	}
	public void GernadeThrowUp()
	{
		inputInstance.grenadeHold=false;
		
	}
	public void ToggleCamDown()
	{
		inputInstance.toggleCameraHold=!inputInstance.toggleCameraHold;
		// Both flags flip together, so if they start unequal they stay unequal.
		inputInstance.toggleCameraDown=!inputInstance.toggleCameraDown;
	}

}
