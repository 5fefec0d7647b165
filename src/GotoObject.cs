/*
 * Runs one trigger objective, chosen by myType. BOMB counts down while the player stays inside,
 * then either defuses and removes rootObject or arms a mine that blows after 20 seconds. GATE and
 * JEWELBOX report a milestone on contact. RADAR starts a siren and makes AIs hunt after 3 seconds.
 * HELICOPTERENTER moves the player onto a plane seat. Paths share GuiManager's bomb indicator and
 * LevelManager milestones, and ExtraLevelScenario supplies enemy groups for certain level numbers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GotoObject : MonoBehaviour {

	public enum myState{
		BOMB,
		GATE,
		JEWELBOX,
		RADAR,
		HELICOPTERENTER
	}
	public myState myType;

	public Transform playerPositionInPlane;
	bool inDiffuseArea;
	public GameObject rootObject;
	public AI[] AIComponent;


	public bool isDiffuseBomb;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private string statement;
	/// <summary>
	/// The first attempt counts from 20, and leaving resets it to 10. Because the fill divides by
	/// 10, the bar stays full until the count drops below 10.
	/// </summary>
	public float diffuseTime=20;
	void OnTriggerStay(Collider col){
		if(myType == myState.BOMB){
			GuiManager.instance.bombDiffuseIndicator.transform.parent.gameObject.SetActive(true);
			if(col.gameObject.tag=="Player"){
				// This branch repeats every frame the player stays; a planted mine is queued only once.
				if(diffuseTime<0){
					if(isDiffuseBomb){
						rootObject.SetActive(false);
						GuiManager.instance.bombDiffuseIndicator.transform.parent.gameObject.SetActive(false);
						LevelManager.instance.MileStoneAcheived(0,0,-1,0);
						Destroy(rootObject);
					}
					else{
						GuiManager.instance.bombDiffuseIndicator.transform.parent.transform.Find("Text").GetComponent<Text>().text = "Move Away! Bomb will Blast in 20 Sec";	
						// This guard keeps the per-frame repeats from stacking more detonations.
						if(!IsInvoking("DestroyMine"))
							Invoke("DestroyMine",20f);
						// A currentLevel of 16 activates the group stored in level_17_Enimies;
						// repeating this each frame changes nothing after the first call.
						if(LevelManager.instance.currentLevel ==16){
							ExtraLevelScenario.instance.level_17_Enimies.SetActive(true);
						}
					}
				}
				else{
					if(isDiffuseBomb){
						statement="Diffusing Bomb. Dont Move!";
					}
					else{
						statement="Planting Bomb. Dont Move!";
					}

					// At 60 fps each frame removes about 0.0167, so a 20-second count takes about
					// 1200 frames.
					diffuseTime-=Time.deltaTime;
					// Below 1.5 seconds the text turns to a green success message and the root
					// mesh is made visible.
					if(diffuseTime<1.5f ){
						GuiManager.instance.bombDiffuseIndicator.transform.parent.transform.Find("Text").GetComponent<Text>().text="Successful. Please Wait!";	
						GuiManager.instance.bombDiffuseIndicator.transform.parent.transform.Find("Text").GetComponent<Text>().color=Color.green;
						rootObject.GetComponent<MeshRenderer>().enabled=true;
					}
					else{
						GuiManager.instance.bombDiffuseIndicator.transform.parent.transform.Find("Text").GetComponent<Text>().text=""+statement;	
						GuiManager.instance.bombDiffuseIndicator.transform.parent.transform.Find("Text").GetComponent<Text>().color=Color.black;
					}
					GuiManager.instance.bombDiffuseIndicator.fillAmount=diffuseTime/10f;
				}
				// This needs a MineExplosion on the parent; once it reports detonated, a player
				// still inside takes 1000 damage each frame.
				if(transform.parent.GetComponent<MineExplosion>().detonated){
					col.GetComponent<FPSPlayer>().ApplyDamage(1000,null,false);
				}
			}
		}
	}

	void OnTriggerEnter(Collider col){
		if(myType == myState.GATE){
			if(col.gameObject.tag=="Player"){
				GetComponent<MeshRenderer>().enabled=false;
				LevelManager.instance.MileStoneAcheived(0,0,-1,0);
				Destroy(gameObject);
			}
		}
		else if(myType == myState.JEWELBOX){
			if(col.gameObject.tag=="Player"){
				LevelManager.instance.MileStoneAcheived(0,0,-1,0);
				rootObject.SetActive(false);
			}
		}
		else if(myType == myState.RADAR){
			if(col.gameObject.tag=="Player"){
				// Each player entry schedules another call, and EnableSiren disables this object's
				// BoxCollider.
				Invoke("EnableSiren",3);
			}
		}
		else if(myType == myState.HELICOPTERENTER){
			if(col.gameObject.tag=="Player"){
				StartCoroutine(SetPlayerPositionInPlane(col.transform));
			}
		}
	}
	
	void OnTriggerExit(Collider col){
		if(myType == myState.BOMB){
			if(col.gameObject.tag=="Player"){
				GuiManager.instance.bombDiffuseIndicator.transform.parent.gameObject.SetActive(false);
				// Leaving throws away all progress and shortens later attempts to 10 seconds.
				diffuseTime=10;
			}
		}
	}


	/// <summary>
	/// The timeline is 0.5 s wait, fade, 0.5 s, reparent and move to the seat marker, 1 s, start
	/// the plane Animator, 3 s, then fade and restore rotation: 5 seconds in all.
	/// </summary>
	IEnumerator SetPlayerPositionInPlane(Transform playerTransform){
		yield return new WaitForSeconds(0.5f);
		GuiManager.instance.EnableFadeInOut();
		yield return new WaitForSeconds(0.5f);
		playerTransform.gameObject.transform.parent = playerPositionInPlane.transform.parent.transform;
		playerTransform.position= playerPositionInPlane.transform.position;
		yield return new WaitForSeconds(1f);
		// The local rotation taken after seating is reapplied once the animation has run, undoing
		// any turn during those 3 seconds.
		Vector3 rotationValues = playerTransform.localEulerAngles;
		playerPositionInPlane.transform.parent.GetComponent<Animator>().enabled=true;
		yield return new WaitForSeconds(3f);
		GuiManager.instance.EnableFadeInOut();
		playerTransform.localEulerAngles = rotationValues;
	}

	void DestroyMine(){
		// The radius is widened to 20 before triggering, so the blast covers that range.
		transform.parent .Find("MineRadiusCollider").GetComponent<SphereCollider>().radius=20;
		transform.parent .Find("MineRadiusCollider").GetComponent<MineExplosion>().MineTriggered();
		LevelManager.instance.MileStoneAcheived(0,0,-1,0);
		GuiManager.instance.bombDiffuseIndicator.transform.parent.gameObject.SetActive(false);
		// The 3-second delay leaves time for the explosion to play before the root is removed.
		Destroy(rootObject,3);
	}

	void EnableSiren(){
		// Levels 6 and 17 replace AIComponent with a group's AIs; other levels keep the array
		// assigned in the inspector.
		if(LevelManager.instance.currentLevel == 6){
			ExtraLevelScenario.instance.level_7_Enimies.SetActive(true);
			AIComponent = ExtraLevelScenario.instance.level_7_Enimies.GetComponentsInChildren<AI>();
		}
		if(LevelManager.instance.currentLevel ==17){
			ExtraLevelScenario.instance.level_18_Enimies.SetActive(true);	
			AIComponent = ExtraLevelScenario.instance.level_18_Enimies.GetComponentsInChildren<AI>();		
		}
		GetComponent<AudioSource>().enabled=true;
		GetComponent<BoxCollider>().enabled=false;
		for(int i=0;i<AIComponent.Length;i++){
			AIComponent[i].huntPlayer=true;
		}
	}
}
