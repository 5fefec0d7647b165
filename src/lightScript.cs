using UnityEngine;

public class lightScript : MonoBehaviour {

	bool  Impact;
	public float Sqr;
	
	void  Start (){
		Impact= true;
		gameObject.GetComponent<Light>().intensity = 7;
		// Intensity squared with its sign kept: 7 gives 49.
		Sqr = gameObject.GetComponent<Light>().intensity * gameObject.GetComponent<Light>().intensity * (gameObject.GetComponent<Light>().intensity < 0? -1:1);
	}
	void  Update (){
		if(Impact){ 
			// Subtracts Sqr*0.36 per second at any frame rate, about 0.29 a frame at 60 fps. The
			// object is destroyed at zero.
			gameObject.GetComponent<Light>().intensity = gameObject.GetComponent<Light>().intensity-3600*Time.deltaTime * Sqr * 0.0001f;
			if(gameObject.GetComponent<Light>().intensity <=0){
				Destroy(gameObject);
			}
		}
	}
}
