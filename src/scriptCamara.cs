/*
 * Keeps the camera 9.5 units ahead of the Player-tagged object on x while holding y and pinning z
 * at -10; following starts only after arrancamos finds the player.
 */
using UnityEngine;

public class scriptCamara : MonoBehaviour {
	GameObject jugador;
	datos datos;
	private string robot;
	
	void Awake () {
		this.transform.position=new Vector3(9.5f,2.6f,-10f);
	}

	void Start () {
		
	}
	
	public void arrancamos () {
		jugador=GameObject.FindGameObjectWithTag("Player");
	}
	
	void Update(){
		if(jugador!=null){
			this.transform.position=new Vector3(jugador.GetComponent<Rigidbody2D>().position.x+9.5f,this.transform.position.y,-10f);
		}
	}
}
