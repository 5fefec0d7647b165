using UnityEngine;

/// <summary>
/// Holds enemy groups that mission objects activate for particular levels.
/// </summary>
public class ExtraLevelScenario : MonoBehaviour {

	public static ExtraLevelScenario instance { get; set; }

	public GameObject level_7_Enimies;//level 7 all remaining enimies
	public GameObject level_17_Enimies;//level 17 all remaining enimies
	public GameObject level_18_Enimies;//level 18 all remaining enimies
	// Use this for initialization
	void Awake(){
		instance = this;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
