/*
 * Explodes a mine on contact. The player takes a hit of 2 through personajeTocado and a player
 * shield takes 1 through golpeado. In both cases main plays the mine sound and shows a smoke
 * explosion at the mine's position, and the mine is deactivated.
 */
using UnityEngine;

public class scriptMinaBlanca : MonoBehaviour {

	GameObject player;
	main main;
	GameObject explosion;
	
	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {
		main = GameObject.Find ("main").GetComponent<main> ();
		explosion = GameObject.Find ("explosionMinaHumo");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="Player"){
			if(player==null){
				player = GameObject.FindGameObjectWithTag("Player");
			}
			player.SendMessage("personajeTocado",2);
			explotaMina(this.transform);
		}else if(other.gameObject.tag=="escudoPlayer"){
			other.gameObject.SendMessage("golpeado",1);
			explotaMina(this.transform);
		}
	}
	
	void explotaMina(Transform posicion){
		main.sonidoMinaRoja ();
		main.mostrarExplosionHumo (posicion.position);
		this.gameObject.SetActive (false);
	}
}
