/*
 * Handles health and death for an enemy with no movement component. Hits lower vida, and reaching
 * 0 or below triggers muerto, which bursts into coins.
 */
using UnityEngine;

public class mainEnemigo2 : MonoBehaviour {
	public float vidaInicial=20f;
	private float vida;
	public float velocidad=4f;
	private Animator animacion;
	private main main;
	private GameObject player;
	private bool golpeEscudo;
	private GameObject moneda;
	// Use this for initialization
	void Awake () {
		main=GameObject.Find("main").GetComponent<main>();
		animacion=gameObject.GetComponent<Animator>();
	}
	void Start () {
		moneda=GameObject.Find("moneda");
		player=GameObject.FindGameObjectWithTag("Player");
		vida=vidaInicial;
	}
	void OnEnable(){
		vida=vidaInicial;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// A single hit of at least vidaInicial (20 by default) kills at once; the guard ignores hits
	/// after death.
	/// </summary>
	public void golpeado(float golpe){
		if(vida>0){
			vida=vida-golpe;
			if(vida<=0){
				muerto();
			}
		}
	}
	private void muerto(){
		Vector3 posicion=transform.position;
		main.mostrarExplosion(posicion);
		main.sonidoExplosionRobot();
		int monedas=Random.Range(3,6);
		// Each coin gets a random x velocity from -5 to 15 and a random y velocity from 5 to 10.
		for(int i=0;i<monedas;i++){
			GameObject mon=Instantiate(moneda,posicion,Quaternion.identity) as GameObject;
			mon.AddComponent<Rigidbody2D>();
			Destroy(mon,5f);
			Rigidbody2D rBody=mon.GetComponent<Rigidbody2D>();
			rBody.velocity=new Vector2(Random.Range(-5f,15f),Random.Range(5f,10f));
			rBody.mass=3;
			rBody.gravityScale=3;
		}
		// The enemy is deactivated rather than destroyed, so OnEnable can bring it back at full
		// health.
		gameObject.SetActive(false);
	}
}
