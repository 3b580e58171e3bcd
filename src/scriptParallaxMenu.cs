/*
 * Scrolls the menu background steadily: velocidad is fixed at 50, so each physics step adds
 * 0.00015 to the texture offset, which is 0.0075 per second at a 0.02 s fixed step.
 */
using UnityEngine;

public class scriptParallaxMenu : MonoBehaviour {
    private float desplazamiento;
    
	
	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate(){
		float velocidad = 50;
		
		if (velocidad > 0) {
			desplazamiento = desplazamiento + 0.00015f;
		}else if(velocidad < 0){
			desplazamiento = desplazamiento - 0.0001f;
		}
		
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (desplazamiento, 0);
	}
}
