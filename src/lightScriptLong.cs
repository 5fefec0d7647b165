using UnityEngine;

public class lightScriptLong : MonoBehaviour {

	bool  Impact;
	public float Sqr;
	
	void  Start (){
		Impact= true;
		gameObject.GetComponent<Light>().intensity = 5;
		// Intensity squared with its sign kept: 5 gives 25.
		Sqr = gameObject.GetComponent<Light>().intensity * gameObject.GetComponent<Light>().intensity * (gameObject.GetComponent<Light>().intensity < 0? -1:1);
	}
	void  Update (){
		if(Impact){ 
			// Subtracts Sqr*0.18 per second at any frame rate, about 0.075 a frame at 60 fps, so
			// this light fades more slowly.
			gameObject.GetComponent<Light>().intensity = gameObject.GetComponent<Light>().intensity-3600*Time.deltaTime * Sqr * 0.00005f;
			if(gameObject.GetComponent<Light>().intensity <=0){
				Destroy(gameObject);
			}
		}
	}
}
