/*
 * Scrolls the menu camera right by 0.11 units every physics step, keeping its height and pinning z
 * at -10.
 */
using UnityEngine;

public class scriptCamaraMenu : MonoBehaviour {
	GameObject jugador;

	
	// Use this for initialization
	void Start () {
	}

	void FixedUpdate(){
		this.transform.position = new Vector3 (this.transform.position.x + 0.11f, this.transform.position.y, -10);	
	}
}
