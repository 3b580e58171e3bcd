/*
 * Moves a drone that flies right until it is 14 units ahead of the camera, then descends until
 * ground is found or y reaches -7, then flies back left while x is above 0. Every 0.1 seconds a
 * coroutine probes for ground and casts a ray left. When the ray hits the player or its shield,
 * the drone alerts main, stops probing and, after about a second, charges left at 70 units per
 * second. Touching a platform or the ground calls golpeado(1000) on its mainEnemigo2.
 */
using UnityEngine;
using System.Collections;

public class scriptMovimientoDron : MonoBehaviour {
	float distanciaSuelo=1.4f;
	public bool enSuelo;
	GameObject camara;
	public float factorForma=1;
	float velocidad;
	int direccion;
	bool deVuelta;
	Time tiempoVisto;
	Animator animacionDron;
	Vector2 direc;
	RaycastHit2D visto;
	Animator animacion;
	main main;
	public bool avistado;
	mainEnemigo2 controlEnemigo;
	bool carga=false;

	void Awake () {
		distanciaSuelo = Random.Range (1f, 5f);
		main = GameObject.Find ("main").GetComponent<main> ();
		camara = GameObject.FindGameObjectWithTag ("MainCamera");
		animacion = this.gameObject.GetComponent<Animator> ();
		velocidad = Random.Range (3, 12);
		controlEnemigo = this.GetComponent<mainEnemigo2>();
		direccion = 1;
		direc = new Vector2 (-1, 0);
	}

	/// <summary>
	/// Each enable clears the sighting, return and charge state, faces the drone forward and
	/// restarts the ground and sight probe.
	/// </summary>
	void OnEnable(){
		StopCoroutine ("banzai");
		animacion.SetBool ("avistado", false);
		avistado = false;
		deVuelta=false;
		carga=false;
		direccion=1;
		this.transform.localScale = new Vector3 (1, 1, 1);
		this.transform.Rotate (new Vector3 (0, 0, 0));
		StartCoroutine ("mirarSuelo");
	}

	void Start () {
		distanciaSuelo = Random.Range (-6f, -2f);
		StartCoroutine ("mirarSuelo");
	}

	void FixedUpdate () {
		if(!avistado){
			if(this.transform.position.x-camara.transform.position.x<14 && !deVuelta){
				transform.Translate(velocidad*direccion*Time.deltaTime,0,0);
			}else if(this.transform.position.y>-7 && !enSuelo){
				this.transform.Translate(0,-velocidad*direccion*Time.deltaTime,0);
				if(!deVuelta){
					this.transform.localScale=new Vector3(-1,1,1);
					deVuelta=true;
				}
			}else if(this.transform.position.x>0){
				this.transform.Translate(velocidad*-direccion*Time.deltaTime,0,0);
			}
		}else{
			if(!deVuelta){
				this.transform.localScale=new Vector3(-1,1,1);
			}
			StartCoroutine("banzai");
			if(carga){
				this.transform.Translate(70*-direccion*Time.deltaTime,0,0);
			}
		}
	}


	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="plataforma" || other.gameObject.tag=="suelo"){
			controlEnemigo.golpeado(1000);
		}
	}

	IEnumerator banzai(){
		bool control=false;
		while (true) {
			if(control){
				carga=true;
			}else{
				control=true;
			}
			yield return new WaitForSeconds(1);
		}
	}

	IEnumerator mirarSuelo(){
		while (true) {
			if (!avistado) {
				// enSuelo is true when a radius-1 circle centred distanciaSuelo below the drone
				// overlaps the suelo layer.
				enSuelo = Physics2D.OverlapCircle (new Vector2 (this.transform.position.x, this.transform.position.y -distanciaSuelo), 1f, 1 << LayerMask.NameToLayer ("suelo"));
				// The ray starts 3 units left of the drone and points left along direc.
				Vector2 pos=new Vector2 (this.transform.position.x + -3, this.transform.position.y);
				visto = Physics2D.Raycast (pos, direc);
				if(visto.collider!=null && visto.collider.gameObject.tag=="Player"  || visto.collider!=null && visto.collider.gameObject.tag=="escudoPlayer"){
					avistado=true;
					main.alarmaDron();
					animacion.SetBool("avistado",true);
				}
			} else {
				break;
			}
			yield return new WaitForSeconds (0.1f);
		}
	}

	void Update () {
	
	}
}
