/*
 * Moves a building against the player's horizontal velocity, divided by velocidad, for parallax. A
 * coroutine checks visibility every four seconds and deactivates the building once it has left
 * view after being seen.
 */
using UnityEngine;
using System.Collections;

public class scriptEdificios : MonoBehaviour {
	
	Rigidbody2D player;
	float velocidad=1f;
	bool visible;
	bool vistoAntes;
	Renderer render;

	// Use this for initialization
	void Start () {
		render = this.gameObject.GetComponent<Renderer> ();
		StartCoroutine("visto");
	}

	void OnActivate(){
		visible=false;
		vistoAntes=false;
		StartCoroutine("visto");
	}

	public void setVelocidad(float vel){
		velocidad = vel;
	}

	void FixedUpdate () {
		if (player == null) {
			if(GameObject.FindGameObjectWithTag("Player")!=null){
				player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody2D> ();
			}
		} else {
			// With velocidad 2 and the player at 10 units per second, the building moves left at 5
			// units per second.
			transform.Translate (new Vector3 ((-player.velocity.x/velocidad)*Time.deltaTime, 0, 0));
		}

	}

	IEnumerator visto(){
		visible = render.isVisible;
		vistoAntes = visible;
		while (true) {
			vistoAntes = visible;
			visible=render.isVisible;
			// Deactivation needs a seen-then-hidden change between two checks, so a building that
			// starts off-screen stays active until it is first seen.
			if(vistoAntes && !visible){
				this.gameObject.SetActive(false);
			}
			yield return new WaitForSeconds(4f);
		}
	}
}
