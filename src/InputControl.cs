using UnityEngine;

/// <summary>
/// The player's input flags, set and cleared by ControlManager.
/// </summary>
public class InputControl : MonoBehaviour {

	public bool fireHold;
	public bool useHold;
	public bool usePress;
	public bool zoomHold;
	public bool zoomPress;
	public bool reloadPress;
	public bool jumpHold;
	public bool jumpPress;
	public bool selectNextPress;
	public bool sprintHold;
	public bool grenadeHold;
	public bool toggleCameraHold;
	public bool toggleCameraDown;
}
