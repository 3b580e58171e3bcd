/*
 * Tracks an enemy's health. When hits use it up, the enemy shows an explosion through main,
 * scatters coins and deactivates itself. Awake also sets its movement component's speed to 5.
 */
using UnityEngine;

public class mainEnemigo1 : MonoBehaviour {
	public float vidaInicial=20f;
	private float vida;
	public float velocidad=4f;
	private scriptMovimientoEnemigo movimiento;
	private Animator animacion;
	private main main;
	private GameObject player;
	private bool golpeEscudo;
	private GameObject moneda;
	// Use this for initialization
	void Awake () {
		main=GameObject.Find("main").GetComponent<main>();
		movimiento=gameObject.GetComponent<scriptMovimientoEnemigo>();
		movimiento.velocidad=5f;
		animacion=gameObject.GetComponent<Animator>();
	}
	void Start () {
		moneda=GameObject.Find("moneda");
		
		player=GameObject.FindGameObjectWithTag("Player");
		vida=vidaInicial;
	}
	/// <summary>
	/// Reactivating a deactivated enemy restores full health.
	/// </summary>
	void OnEnable(){
		vida=vidaInicial;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void jugadorVisto(){
	}
	
	public void jugadorNoVisto(){
	}
	
	/// <summary>
	/// The vida &gt; 0 guard makes the death run once; later hits on a dead enemy do nothing.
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
		// Integer Random.Range excludes the top, so 3 to 5 coins drop, each thrown with its own
		// physics body and removed after 5 s.
		int monedas=Random.Range(3,6);
		for(int i=0;i<monedas;i++){
			GameObject mon=Instantiate(moneda,posicion,Quaternion.identity) as GameObject;
			mon.AddComponent<Rigidbody2D>();
			Destroy(mon,5f);
			Rigidbody2D rBody=mon.GetComponent<Rigidbody2D>();
			rBody.velocity=new Vector2(Random.Range(-5f,15f),Random.Range(5f,10f));
			rBody.mass=3;
			rBody.gravityScale=3;
		}
		gameObject.SetActive(false);
	}
}
