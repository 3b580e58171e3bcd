using UnityEngine;

public class scriptEscudo : MonoBehaviour {
	GameObject jugador;
	GameObject escudo;

	// Use this for initialization
	void Start () {
		jugador = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Shield pickup. Only the Player tag triggers it, and the pickup deactivates after use.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			jugador.SendMessage ("activarEscudo");
			this.gameObject.SetActive (false);
		}
	}
}
