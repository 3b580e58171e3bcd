/*
 * Scrolls a background texture with the player's horizontal direction. Each physics step adds
 * velocidad to the offset while the Player-tagged body moves right, subtracts it while the body
 * moves left, and leaves it unchanged at zero speed.
 */
using UnityEngine;

public class scriptParallax : MonoBehaviour {
	private Rigidbody2D jugador;
	private float desplazamiento;
	private string robot;

    public float velocidad;

	// Use this for initialization
	void Start () {
	

		}
		
		// Update is called once per frame
		void Update () {
	}

	void FixedUpdate(){
        // Until an object tagged Player exists, each step only retries the lookup.
        if (jugador == null)
        {
            var personaje = GameObject.FindGameObjectWithTag("Player");

            if (personaje != null)
            {
                jugador = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
            }
        }
        else {
			float velocidadX = jugador.velocity.x;

			if (velocidadX > 0) {
				desplazamiento = desplazamiento + velocidad;
			}else if(velocidadX < 0){
				desplazamiento = desplazamiento - velocidad;
        }

			GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (desplazamiento, 0);
		}

		
	}
}
