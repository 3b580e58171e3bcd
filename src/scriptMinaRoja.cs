/*
 * Explodes a mine on contact. The player takes a hit of 0.5 through personajeTocado and a player
 * shield takes 1 through golpeado. Main then plays the mine sound and shows an explosion at the
 * mine's position before the mine is deactivated.
 */
using UnityEngine;

public class scriptMinaRoja : MonoBehaviour {

	GameObject player;
	main main;
	GameObject explosion;
	
	void Awake () {

	}

	// Use this for initialization
	void Start () {
		main = GameObject.Find ("main").GetComponent<main> ();
		explosion = GameObject.Find ("explosionMina");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="Player"){
			if(player==null){
				player = GameObject.FindGameObjectWithTag("Player");
			}
			player.SendMessage("personajeTocado",0.5f);
			explotaMina(this.transform);
		}else if(other.gameObject.tag=="escudoPlayer"){
			other.gameObject.SendMessage("golpeado",1);
			explotaMina(this.transform);
		}
	}

	void explotaMina(Transform posicion){
		main.sonidoMinaRoja ();
		main.mostrarExplosion (posicion.position);
		this.gameObject.SetActive (false);
	}
}
