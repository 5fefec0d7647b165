/*
 * Keeps a UI pointer image over a target object's screen position, clamped inside screen margins.
 * Start places the pointer and starts a coroutine that updates it once per frame, and that
 * coroutine destroys this object once currentTarget is gone. The pointer shows the arrow sprite
 * within 250 px of the left or right margin and the square sprite elsewhere.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class AutoTarget : MonoBehaviour {

	public static AutoTarget instance { get; set; }

	public bool objIsVisible;
	public Image targetPointer;
	public Sprite arrowPointer;
	public Sprite SquarePointer;
	public GameObject currentTarget;
	public Vector2 offsetValues;

	private Vector3 screenPoint;

	public float y_Offset=50f;

	void Awake(){
		instance = this;
	}

	//Initialization
	void Start () {
		targetPointer = GetComponent<Image>();
		// screenPoint is still zero here, so the pointer starts clamped to the left edge at
		// mid-height.
		screenPoint = new Vector3(Mathf.Clamp(screenPoint.x, offsetValues.x, Screen.width - offsetValues.x), Mathf.Clamp(Screen.height/2, offsetValues.y, Screen.height - offsetValues.y), screenPoint.z);
		targetPointer.transform.position = screenPoint;
		targetPointer.sprite = arrowPointer;
		StartCoroutine(AutoTargetObject());

		// Index 0 makes Unity UI draw this pointer before its siblings, so they render on top of
		// it.
		transform.SetSiblingIndex(0);
	}
	
	void Update () {

	}

	IEnumerator  AutoTargetObject(){

		while(true){
			if(!currentTarget){
				Destroy (this.gameObject);
				yield return null;
			}
			else if( currentTarget.GetComponent<Renderer>().isVisible) {

				targetPointer.enabled = true;
		
				screenPoint = Camera.main.WorldToScreenPoint(currentTarget.transform.position);
				// y_Offset lifts the pointer above the target before clamping, e.g. offsetValues
				// (50,50) on 1920x1080 turns x=2000 into 1870.
				screenPoint = new Vector3(Mathf.Clamp(screenPoint.x, offsetValues.x, Screen.width - offsetValues.x), Mathf.Clamp(screenPoint.y+y_Offset, offsetValues.y, Screen.height - offsetValues.y), screenPoint.z);
				targetPointer.transform.position = screenPoint;

				// With those numbers, the right band starts at 1920-50-250=1620, so x=1870 gets
				// the arrow mirrored by scale -1, and x below 300 gets it unmirrored.
				if(screenPoint.x < offsetValues.x+250f || screenPoint.x>(Screen.width - offsetValues.x)-250f){
					targetPointer.sprite=arrowPointer;
					if(screenPoint.x >offsetValues.x+250f)
						targetPointer.rectTransform.localScale=new Vector3(-1,1,1);
					if(screenPoint.x < (Screen.width - offsetValues.x)-250f)
						targetPointer.rectTransform.localScale=new Vector3(1,1,1);
				}
				else{
					targetPointer.sprite=SquarePointer;
				}
			}

			yield return null;
		}
	}

}
