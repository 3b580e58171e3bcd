/*
 * Pulls a coin toward the player while a magnet is active. activarIman switches the magnet on and
 * starts a timer that switches it off after about five seconds. The coin deactivates itself when
 * the player touches it.
 */
using UnityEngine;
using System.Collections;

public class scriptMonedas : MonoBehaviour {
	GameObject player;
	public float distancia;
	float velocidad=2;
	bool imanActivo;
	public string robot;

	void activarIman(){
		player=GameObject.FindGameObjectWithTag("Player");
		imanActivo = true;
		// Stopping first restarts the five-second window when the magnet is triggered again while
		// it is active.
		StopCoroutine ("desactivarIman");
		StartCoroutine ("desactivarIman");
	}

	void FixedUpdate () {
		if(imanActivo){
			distancia = Vector3.Distance(player.transform.position,transform.position);
			Vector3 direccion = transform.position - player.transform.position;
			// The step scales with the offset, so a coin farther away moves faster, and only coins
			// within 10 units move; the speed grows by 0.1 each physics step.
			if(distancia<10){
				transform.Translate(-direccion.x*velocidad*Time.deltaTime,-direccion.y*velocidad*Time.deltaTime,0);
				velocidad+=0.1f;
			}
		}
	}

	IEnumerator  desactivarIman(){
		bool control=false;
		while (true) {
			if(!control){
				control=true;
			}else if(imanActivo){
				imanActivo=false;
				control=false;
				break;
			}
			yield return new WaitForSeconds(5);
		}
	}

	/// <summary>
	/// A pooled coin comes back without the magnet: deactivation stops desactivarIman before it switches it off.
	/// </summary>
	void OnEnable(){
		imanActivo=false;
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="Player"){
			this.gameObject.SetActive(false);
		}
	}

}
