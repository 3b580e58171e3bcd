/*
 * Controls the running, jumping player: a ground-check coroutine, jumps that switch the object's
 * layer while rising, a speed floor that only rises, reactions to pickups and hazards, a shield
 * and life icons. The ground state and both jump flags are shared by mirarSuelo, saltar and the
 * triggers. saltar stops the ground check and saltoAscendente restarts it once the player falls
 * clear. Losing the last life reports to main and deactivates the object, and reinicio's
 * reactivation gives a shield and rebuilds the icons.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class scriptPlayer : MonoBehaviour {
	private GameObject player;
	private scriptArma1 arma;
	private int contador;
	
	public bool dobleSalto = false;
	public bool salto = false;
	
	public bool enSuelo = false;
	
	private float fuerzaSalto = 20f;
	private float fuerzaDobleSalto = 22f;
	
	public bool inmune = false;
	private Rigidbody2D cuerpo;
	private float tiempoInmune;
	private float tiempoTocado;
	private float velocidadMaxima = 29f;
	/// <summary>
	/// Lowest horizontal speed that Update allows; empuje raises it to the current speed and
	/// nothing lowers it.
	/// </summary>
	private float velocidadAlcanzada;
	private GameObject[] vidasRestantes;
	
	private Animator animaciones;
	float tiempoEspera = 0.01f;
	private  bool flotar;
	public float distanciaSuelo = 1.3f;
	float alturaFlotar = -0.2f;
	private main main;
	private datos datos;

	private int vidasMax;
	private int vidas;
	private int muerto;
	private string robot;
	/// <summary>
	/// This is false only before the first activation, and OnEnable uses it to tell a restart after
	/// death from the first spawn.
	/// </summary>
	private bool continuado;
	private GameObject explosionMoneda;
    private CircleCollider2D colider;

    private GameObject escudo;
    private bool escudoActivo;
    private GameObject escudoPlayer;
    private int resistenciaEscudo = 3;
    

	// Use this for initialization
	void OnEnable () {
        muerto = 0;
        resistenciaEscudo = 3;
        escudo = GameObject.Find("escudoPlayer");
        animaciones = GetComponent<Animator>();
        datos = GameObject.Find("datos").GetComponent<datos>();
        colider = gameObject.GetComponent<CircleCollider2D>();
        explosionMoneda = GameObject.Find ("explosionMonedas");
		robot = datos.getRobot ();
		main = GameObject.Find ("main").GetComponent<main>();
        arma = GameObject.FindGameObjectWithTag ("arma").GetComponent<scriptArma1> ();
		cuerpo = GetComponent<Rigidbody2D> ();
		arma.setArma(datos.getArma());
		vidasRestantes = GameObject.FindGameObjectsWithTag ("vidasRestantes");
		vidasMax = main.vidasMaximas;
		vidas = main.vidasInicio;

		StartCoroutine("mirarSuelo");
		
		vidasMax = main.vidasMaximas;
		vidas = main.vidasInicio;

		// On each later activation the player gets a shield, and every life icon except the first
		// one found is destroyed before main.cargarVidas is called.
		if (continuado == false) {
			continuado = true;
		} else {
            activarEscudo();
			for(int i = 1; i < vidasRestantes.Length; i++){
				Destroy(vidasRestantes[i]);
			}
			vidasRestantes = GameObject.FindGameObjectsWithTag ("vidasRestantes");

			main.cargarVidas();
		}


	}

    void Start()
    {
        escudo = GameObject.Find("escudoPlayer");
        animaciones = GetComponent<Animator>();
        datos = GameObject.Find("datos").GetComponent<datos>();
        colider = gameObject.GetComponent<CircleCollider2D>();
        explosionMoneda = GameObject.Find("explosionMonedas");
        robot = datos.getRobot();
        main = GameObject.Find("main").GetComponent<main>();
        arma = GameObject.FindGameObjectWithTag("arma").GetComponent<scriptArma1>();
        cuerpo = GetComponent<Rigidbody2D>();
        arma.setArma(datos.getArma());
        vidasRestantes = GameObject.FindGameObjectsWithTag("vidasRestantes");
        vidasMax = main.vidasMaximas;
        vidas = main.vidasInicio;
        main.cargarVidas();
        StartCoroutine("mirarSuelo");


    }

	// Update is called once per frame
	void Update () {
		
		
		// Any drop in horizontal speed below velocidadAlcanzada is undone every frame, so the
		// player cannot run slower than the speed empuje last recorded.
		if(cuerpo.velocity.x < velocidadAlcanzada){
			cuerpo.velocity = new Vector2(velocidadAlcanzada, GetComponent<Rigidbody2D>().velocity.y);
		}
		
		if (cuerpo.velocity.y < 0 && !enSuelo && !colider.enabled) {
			colider.enabled = true;
		}
		
	}
	
	
	IEnumerator mirarSuelo(){
		
		while(true){	
			
			bool estabaEnSuelo = enSuelo;

				// The ground layer is probed with a circle of radius 0.5, placed 1 unit behind and
				// distanciaSuelo below the centre. If that misses, the platform layer is probed
				// 0.4 units behind with radius 0.6.
				enSuelo = Physics2D.OverlapCircle(new Vector2(transform.position.x-1f, transform.position.y-distanciaSuelo), .5f, 1 << LayerMask.NameToLayer("suelo"));
				
				if(!enSuelo){
					enSuelo = Physics2D.OverlapCircle(new Vector2(transform.position.x-.4f, transform.position.y-distanciaSuelo), .6f, 1 << LayerMask.NameToLayer("plataforma"));
				}

				if(enSuelo){
					dobleSalto = false;
					salto = false;
				}

			if(!estabaEnSuelo && enSuelo){
				main.sonidoTocarSuelo();
			}
			yield return new WaitForSeconds (tiempoEspera);

			
		}
		
	}
	
	/// <summary>
	/// Example with fuerza 1: below the floor the push is 5. Between the floor and 29 the push is 2
	/// and the floor is raised to the current speed. At 29 or above no force is added.
	/// </summary>
	void empuje(float fuerza){
		if(cuerpo.velocity.x < velocidadAlcanzada){
			cuerpo.AddForce(new Vector2(fuerza*5, 0));
		}else if(cuerpo.velocity.x < velocidadMaxima){
			cuerpo.AddForce(new Vector2(fuerza*2, 0));
			velocidadAlcanzada = GetComponent<Rigidbody2D>().velocity.x;
		}
		
	}
	
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "moneda") {
			main.mostrarExplosionMoneda(other.gameObject.transform.position);
			main.SendMessage("sumarPuntos", 1);
			main.sonidoMoneda();
		}else if(other.gameObject.tag == "vida"){
			other.gameObject.SetActive(false);
			sumarVida();
			main.sonidoVidas();
		}else if(other.gameObject.name == "redPersonaje") {
			if(muerto == 0){
				main.SendMessage("personajeMuerto", transform);
				muerto = 1;
			}
			
		}else if(other.gameObject.tag == "fuego") {
			if(inmune == false){
				personajeTocado(.5f);
			}
		}else if(other.gameObject.tag == "enemigo") {
			// An enemy more than 1.9 units below the player's centre counts as stomped, and the
			// player bounces at half jump force, 20 × 0.5 = 10. Otherwise the enemy is still hit
			// and the player takes damage.
			if(other.gameObject.transform.position.y < (transform.position.y - 1.9f)){
				other.gameObject.SendMessage ("golpeado", 1000);
				saltarChoque (.5f);
				dobleSalto = false;
			}else{
				other.gameObject.SendMessage ("golpeado", 1000);
				personajeTocado(.5f);
                dobleSalto = false;
			}


		}
	}

	
	/// <summary>
	/// The first jump sets vertical speed to 20 × tiempo and stops the ground check so it cannot
	/// reset salto mid-air. The second jump uses 22 × tiempo.
	/// </summary>
	void saltar(float tiempo){
		if (salto == false) {
			animaciones.SetTrigger("saltando");
			cuerpo.velocity = new Vector2(cuerpo.velocity.x, fuerzaSalto * tiempo);
			colider.enabled = false;
			main.sonidoSaltar ();
			salto = true;
			StopCoroutine ("mirarSuelo");
		}else if(dobleSalto == false){
			animaciones.SetTrigger("saltando");
			cuerpo.velocity = new Vector2 (cuerpo.velocity.x, fuerzaDobleSalto * tiempo);
			dobleSalto = true;
			main.sonidoSaltar ();
		}

		
		// The layer switch and a new saltoAscendente happen on every call, including when both
		// jumps are already used.
		gameObject.layer = LayerMask.NameToLayer("noTocaSuelo");
		StartCoroutine ("saltoAscendente");
		
	}
	
	void saltarChoque(float tiempo){
		cuerpo.velocity = new Vector2(cuerpo.velocity.x, fuerzaSalto * tiempo);
		main.sonidoSaltar ();		
	}
	
	
	
	/// <summary>
	/// Checks each frame until the player is no longer rising and no ground-layer collider lies
	/// within 0.6 of its centre. Then it restores the player layer and restarts the ground check.
	/// </summary>
	IEnumerator saltoAscendente(){
		Rigidbody2D jugador = GetComponentInParent<Rigidbody2D> ();
		
		while(true){
			if(jugador.velocity.y <= 0){
				bool tocaPlataforma = Physics2D.OverlapCircle(new Vector2(transform.position.x, transform.position.y), .6f, 1 << LayerMask.NameToLayer("suelo"));
				if(tocaPlataforma == false){
					gameObject.layer = LayerMask.NameToLayer("player");
					StartCoroutine("mirarSuelo");
					break; 
				}
				
			}
			
			yield return new WaitForEndOfFrame();
		}
		
	}
	
	IEnumerator jugadorInmune(){
		while(true){
			// This is checked once per second, so a 2 s immunity ends between 2 and about 3 s
			// after the hit, and the loop keeps running after clearing it.
			if(Time.time > tiempoTocado + tiempoInmune){
                inmune = false;
				animaciones.SetBool ("inmune", false);
			}

			yield return new WaitForSeconds(1);
		}
	}
	
	void dispara(){
		arma.disparar ();
	}
	
	void sumarVida(){
		vidasRestantes = GameObject.FindGameObjectsWithTag ("vidasRestantes");
		if (vidas < vidasMax) {
			vidas++;
			// Icons are laid out right to left, 2.2 units apart: the third life goes at x = 11.47
			// − 2.2 × 2 = 7.07. At vidasMax nothing changes.
			float posicionXi = 11.47f-2.2f*(vidas-1);
			vidasRestantes[vidas-1].transform.localPosition = new Vector3(posicionXi, 9.32f, 10);
		}
	}
	
	public void pausar(){
		Time.timeScale = 0;
	}
	
	void personajeTocado(float fuerza){

		if (inmune == false) {
            // A live shield takes the hit instead and no life is lost; Unity's null check treats a
            // destroyed shield as null.
            if (escudoPlayer != null)
            {
                escudoPlayer.SendMessage("golpeado", 1);
            }
            else
            {

                activarInmunidad(2);
                vidasRestantes = GameObject.FindGameObjectsWithTag("vidasRestantes");
                saltarChoque(fuerza);
                dobleSalto = true;
                animaciones.SetTrigger("tocado");
                main.sonidoDolor();
                StartCoroutine("jugadorInmune");
                vidas--;

                // With 3 lives, vidas drops to 2 and the icon at index 2 is moved far off screen.
                // At 0, main is told of the death and the object is deactivated, which also stops
                // its coroutines.
                if (vidas > 0)
                {
                    print(vidas);
                    vidasRestantes[vidas].transform.position = new Vector3(0, 0, -1000);
                }
                else
                {
                    main.SendMessage("personajeMuerto", transform);
                    gameObject.SetActive(false);
                }
            }
		}

	}

    public void activarEscudo()
    {
        if (escudoActivo == false)
        {
            escudoActivo = true;
            // The shield is a copy of the scene's escudoPlayer object, placed 0.7 above the player
            // and parented to it so it follows. escudoActivo stays true until desactivarEscudo
            // clears it.
            escudoPlayer = Instantiate(escudo, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + .7f, 0), Quaternion.identity) as GameObject;
            escudoPlayer.transform.parent = transform;
        }
    }

    void desactivarEscudo()
    {
        escudoActivo = false;
    }

    public void reinicio(){
		gameObject.transform.position = new Vector3 (transform.position.x, 10, transform.position.z);
		gameObject.SetActive (true);
	}

	
	public void activarInmunidad(float tInmunidad){
		tiempoInmune = tInmunidad;
        inmune = true;
        animaciones.SetBool("inmune", true);
        tiempoTocado = Time.time;
		StartCoroutine("jugadorInmune");
	}

}
