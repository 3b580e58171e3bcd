using UnityEngine;

public class scriptDetectorMonedas : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Coins entering this trigger start following the player through their activarIman.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="moneda"){
			other.SendMessage("activarIman");
		}
	}
}
