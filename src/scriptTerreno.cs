/*
 * Builds the game's scrolling level ahead of the camera. Awake finds prototype objects in the
 * scene by name or tag and fills inactive pools of coins, enemies, mines and pickups. Start places
 * the opening ground and a marker at four times the stored score, and arrancamos starts the
 * generarTerreno coroutine and the parallax building generators. The coroutine lays the level one
 * step at a time, choosing ground or platform blocks with random lengths, gaps and heights, and
 * hands each step to crearSuelo or crearPlataformas while adding enemies, mines and item patterns.
 * posicion is the shared x cursor that every spawn reads, and posicionDibujo is a step budget that
 * the coroutine spends and FixedUpdate refills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class scriptTerreno : MonoBehaviour
{
	private GameObject[] lateral;
	private GameObject plataforma;
	private GameObject moneda;
	private GameObject player;
	private GameObject fuego;
	private GameObject vida;
	private GameObject iman;
	private GameObject[] crearEdificios;
	private crearPlataformas crearPlataformas;
	private crearSuelo crearSuelo;

	/// <summary>
	/// X cursor of the generated terrain; every spawn is placed from it and each step advances it.
	/// </summary>
	private float posicion;
	private int iteracionesBloque;
	/// <summary>
	/// -99 marks that no block height has been set yet, so the first block skips the rise limit.
	/// </summary>
	private float alturaAnterior = -99;
	/// <summary>
	/// Steps still reserved by the last item pattern; a new pattern is only chosen once this drops
	/// below 0.
	/// </summary>
	private int espacioOcupado = -1;
	/// <summary>
	/// Steps left in the current block; below 0 means the next step starts a new block.
	/// </summary>
	private int longitudBloque = -1;
	private float distanciaMaxima;
	/// <summary>
	/// Steps the coroutine may still generate; each step spends one, and FixedUpdate refills it to
	/// 200.
	/// </summary>
	private float posicionDibujo = 200;
	private float tiempoDestruccion = 30;
	private float y;

	private GameObject camara;
	private GameObject minaRoja;
	private GameObject minaBlanca;
	private GameObject escudo;
	private GameObject[] enemigo1;
	private GameObject marcaMaximo;
	private GameObject tanque;
	private GameObject dron;

	private GameObject elemento;
	private GameObject[] suelo;


	private int tipoBloque; //0 normal 1 plataformas


	private datos datos;

	/// <summary>
	/// Pools of inactive instances, reused by taking the first inactive entry instead of
	/// instantiating during play.
	/// </summary>
	private List<GameObject> drones;
	private List<GameObject> tanques;
	private List<GameObject> monedas;
	private List<GameObject> minasRojas;
	private List<GameObject> minasBlancas;
	private List<GameObject> escudos;
	private List<GameObject> vidas;
	private List<GameObject> imanes;

	private bool iniciando = true;
	private bool arrancado;


	void Awake()
	{

		minasBlancas = new List<GameObject> ();
		minasRojas = new List<GameObject> ();
		escudos = new List<GameObject> ();
		imanes = new List<GameObject> ();
		drones = new List<GameObject> ();
		tanques = new List<GameObject> ();
		vidas = new List<GameObject> ();

		tanque = GameObject.Find ("enemigo1");
		dron = GameObject.Find ("enemigo2");
		monedas = new List<GameObject> ();
		this.datos = GameObject.Find("datos").GetComponent<datos>();
		minaRoja = GameObject.Find ("minaRoja");
		escudo = GameObject.Find ("escudo");
		minaBlanca = GameObject.Find ("minaBlanca");

		suelo = GameObject.FindGameObjectsWithTag ("suelo");
		iman = GameObject.Find ("iman");
		plataforma = GameObject.Find ("plataforma");
		lateral = GameObject.FindGameObjectsWithTag ("lateral");
		camara = GameObject.Find ("Main Camera");
		fuego = GameObject.Find ("fuego");
		player = GameObject.Find ("player");
		moneda = GameObject.Find ("moneda");
		vida = GameObject.Find ("vida1");
		enemigo1 = GameObject.FindGameObjectsWithTag ("enemigo");
		marcaMaximo = GameObject.Find ("marcaMaximo");
		crearEdificios = GameObject.FindGameObjectsWithTag ("elemPlanoParallax");

		// Generation starts 60 units in, which leaves room for the ground laid in Start.
		posicion = 60;
		alturaAnterior = -99;
		crearPlataformas = GameObject.Find ("generarTerrenos").GetComponent<crearPlataformas> ();
		crearSuelo = GameObject.Find ("generarTerrenos").GetComponent<crearSuelo> ();


		//rellenamos los arrays
		for (int i = 0; i < 200; i++) {
			// Pool copies are parked inactive at y 700, out of view, until a spawn call moves and
			// activates them.
			elemento = Instantiate (moneda, new Vector3 (0, 700, 0), Quaternion.identity) as GameObject;
			elemento.SetActive (false);
			monedas.Add (elemento);
		}

		for (int i = 0; i < 30; i++) {
			elemento = Instantiate (dron, new Vector3 (0, 700, 0), Quaternion.identity) as GameObject;
			elemento.SetActive (false);
			drones.Add (elemento);
		}

		for (int i = 0; i < 30; i++) {
			elemento = Instantiate (tanque, new Vector3 (0, 700, 0), Quaternion.identity) as GameObject;
			elemento.SetActive (false);
			tanques.Add (elemento);
		}



		// Pool sizes: 200 coins, 30 drones, 30 tanks, 30 red mines, 30 white mines, 20 shields, 20
		// lives and 20 magnets.
		crearMinasRojas ();
		crearMinasBlancas ();
		crearEscudos ();
		crearVidas ();
		crearImanes ();
	}

	/// <summary>
	/// Terrain generation only begins here, not in Awake or Start.
	/// </summary>
	private void arrancamos(){
		arrancado = true;
		// The coroutine is started by its name, so it can also be stopped by that name.
		StartCoroutine("generarTerreno");//empezamos a generar los bloques del terreno en segundo plano
		for (int i = 0; i < crearEdificios.Length; i++)
		{
			crearEdificios [i].GetComponent<crearEdificios>().arrancamos ();
		}
	}

	private void crearVidas()
	{
		for (int i = 0; i < 20; i++)
		{
			elemento = Instantiate (vida, new Vector3 (0, 700, 0), Quaternion.identity) as GameObject;
			elemento.SetActive (false);
			vidas.Add (elemento);
		}
	}

	private void crearEscudos()
	{
		for (int i = 0; i < 20; i++)
		{
			elemento = Instantiate (escudo, new Vector3 (0, 700, 0), Quaternion.identity) as GameObject;
			elemento.SetActive (false);
			escudos.Add (elemento);
		}
	}

	private void crearMinasRojas()
	{
		for (int i = 0; i < 30; i++)
		{
			elemento = Instantiate (minaRoja, new Vector3 (0, 700, 0), Quaternion.identity) as GameObject;
			elemento.SetActive (false);
			minasRojas.Add (elemento);
		}
	}

	private void crearImanes()
	{
		for (int i = 0; i < 20; i++)
		{
			elemento = Instantiate (iman, new Vector3 (0, 700, 0), Quaternion.identity) as GameObject;
			elemento.SetActive (false);
			imanes.Add (elemento);
		}

	}

	private void crearMinasBlancas()
	{
		for (int i = 0; i < 30; i++)
		{
			elemento = Instantiate (minaBlanca, new Vector3 (0, 700, 0), Quaternion.identity) as GameObject;
			elemento.SetActive (false);
			minasBlancas.Add (elemento);
		}
	}


	void Start () {
		// The score-based distance sets where the marker goes; for example, a score of 50 puts the
		// marker at x 200.
		distanciaMaxima = this.datos.getPuntuacion()*4;

		situarMaximo ();

		for (int i = 30; i > 0; i--)
		{
			// With longitudBloque still at its initial -1, x is 55 - 2i, so the 30 random ground
			// pieces run from x 25 to 53 at y -12.
			elemento = Instantiate (suelo[UnityEngine.Random.Range (0, suelo.Length)], new Vector3 (55+(longitudBloque*2)*i ,-12, 0), Quaternion.identity) as GameObject;
		}
	}

	void FixedUpdate()
	{
		// Before the cursor passes 200, only the first 200-step budget is ever generated.
		if (posicion > 200 )
		{//cuando hayamos construido 200 plataformas nos empezamos a mover mas lento para no agotar los recursos
			// The budget is refilled whenever the cursor is less than 100 units ahead of the
			// camera.
			if (posicion - camara.transform.position.x < 100) {//hasta un poco mas que le damos a la camara
				posicionDibujo = 200;
			}
		}
	}

	private void situarMaximo()
	{
		Instantiate (marcaMaximo, new Vector3 (distanciaMaxima, 0, 10), Quaternion.identity);
	}

	private void generarFondo1(float posicion)
	{
		return;
	}



	private void sacarMoneda(Vector3 posicion)
	{
		// Takes the first inactive coin; if all 200 are active, this coin is skipped.
		for (int i = 0; i < monedas.Count; i++)
		{
			if (!(monedas[i].activeInHierarchy)) {
				monedas [i].transform.position = posicion;
				monedas [i].SetActive (true);
				break;
			}
		}
	}

	//decide que items generar y cuanto espacio en x ocupa ese item
	private int crearItems(float posX, float posY)
	{
		// An integer from 0 to 24; only the values 1 to 6 can place anything.
		int alea = UnityEngine.Random.Range (0, 25);
		int alto = UnityEngine.Random.Range (4, 12);
		// The pattern is lifted 4 to 11 units above the given height.
		posY = posY + alto;
		if (alea == 1) {
			sacarMoneda (new Vector3 (posX, posY + 3, 0));
			sacarMoneda (new Vector3 (posX + 1, posY + 4, 0));
			sacarMoneda (new Vector3 (posX + 2, posY + 5, 0));

			// The return value is how many steps the pattern occupies, and it blocks new patterns
			// for that many steps.
			return 3;
		} 
		if (alea == 2) {
			//primera fila de monedas
			sacarMoneda (new Vector3 (posX + 1, posY + 2, 0));
			sacarMoneda (new Vector3 (posX + 2, posY + 2, 0));
			sacarMoneda (new Vector3 (posX + 3, posY + 2, 0));
			sacarMoneda (new Vector3 (posX + 4, posY + 2, 0));
			sacarMoneda (new Vector3 (posX + 5, posY + 2, 0));
			sacarMoneda (new Vector3 (posX + 6, posY + 2, 0));

			return 7;
		} 
		if (alea == 3) {
			sacarMoneda (new Vector3 (posX, posY + 1, 0));
			sacarMoneda (new Vector3 (posX + 1, posY + 1.5f, 0));
			sacarMoneda (new Vector3 (posX + 2, posY + 2f, 0));
			sacarMoneda (new Vector3 (posX + 3, posY + 2.5f, 0));
			sacarMoneda (new Vector3 (posX + 4, posY + 3f, 0));
			sacarMoneda (new Vector3 (posX + 5, posY + 3.5f, 0));
			sacarMoneda (new Vector3 (posX + 6, posY + 4f, 0));

			return 7;
		} 
		if (alea == 4) {
			int posiblidad = UnityEngine.Random.Range (0, 10);
			// Only a roll of 9 passes, so 1 chance in 10; a failed roll falls through and returns
			// 0.
			if ((posiblidad > 8)) {
				mostrarVidas (new Vector3 (posX + 2, posY + 5.5f, 0));
				return 2;
			}
		}

		if (alea == 5) {
			// This roll covers 4 to 9, so a 9 is 1 chance in 6.
			int posiblidad = UnityEngine.Random.Range (4, 10);
			if ((posiblidad > 8)) {
				mostrarEscudos (new Vector3 (posX + 2, posY + 5.5f, 0));
				return 2;
			}
		}

		if (alea == 6) {
			int posiblidad = UnityEngine.Random.Range (4, 10);
			if ((posiblidad > 8)) {
				mostrarImanes (new Vector3 (posX + 6, posY + 4, 0));
				return 2;
			}

		}

		return 0;
	}

	IEnumerator generarTerreno() {

		int hayFuego=1;//saber si dibujo fuego o no
		int hayEnemigo=1;//saber si dibujo un enemigo o no
		while (true)
		{
			// With the budget at 0, the loop keeps waiting without moving the cursor until
			// FixedUpdate refills it.
			if (posicionDibujo > 0)
			{
				//si no estamos construyendo ningun bloque de terreno escogemos el siguiente
				if (longitudBloque < 0)
				{
					// Integer heights from -12 to -5.
					y = UnityEngine.Random.Range (-12, -4);
					iteracionesBloque = 0;

					//escogemos el tipo de bloque que vamos a generar, si suelo o plataformas
					tipoBloque = UnityEngine.Random.Range (0, 2);


					//Dependiendo del tipo de bloque determinamos la longitud del bloque y el espacio que queda vacio hasta el siguiente bloque
					int vacio;
					// Ground blocks run 15 to 24 steps with a 10 to 24 unit gap after them;
					// platform blocks run 5 to 9 steps with a 5 to 19 unit gap.
					if (tipoBloque == 0) {
						longitudBloque = UnityEngine.Random.Range (15, 25);
						vacio = UnityEngine.Random.Range (10, 25);//hasta el proximo bloque
					} else {
						longitudBloque = UnityEngine.Random.Range (5, 10);
						vacio = UnityEngine.Random.Range (5, 20);//hasta el proximo bloque
					}

					//dibujamos el espacio vacio y edificios de fondo
					for (int i = 0; i < vacio; i++) {
						// The gap moves the cursor one unit per iteration without laying terrain.
						posicion = posicion + 1;
						generarFondo1 (posicion);
					}

					//controlamos el nivel del suelo
					if (alturaAnterior == -99) {
						alturaAnterior = y;
					} else if ((y - alturaAnterior) > 5) {
						// A block may rise at most 5 units above the previous one but may drop any
						// amount; for example, -12 followed by -5 is clamped to -7.
						y = alturaAnterior + 5;
					}
				}

				//Dibujamos el suelo del bloque
				alturaAnterior = y;

				// Enemies only spawn on ground blocks, with 1 chance in 24 per step (24 possible
				// values, one of them 0).
				if (tipoBloque == 0) {
					hayEnemigo = UnityEngine.Random.Range (-12, 12);
					if (hayEnemigo == 0 && posicion > 10) {
						crearEnemigos ();
					}
				}
				// The cursor gains 2 each step while longitudBloque - iteracionesBloque loses 2,
				// so this stays at the block's start plus its first length; for example, a start
				// of 100 with length 20 gives 120 on every step.
				float posPintar = posicion + (longitudBloque - iteracionesBloque);

				if (tipoBloque == 0) {
					crearSuelo.crearSuelos (posicion, y, longitudBloque, iteracionesBloque);
					posicion = posicion + 2;
				} else {

					// Platforms below -7 are raised to a random height from -7 to 3.
					if (y < -7) {
						y = -7 + UnityEngine.Random.Range (0, 11);
					}
					crearPlataformas.crearPlataforma (posicion, y, longitudBloque, iteracionesBloque);
					posicion = posicion + 2;
				}

				// Forty possible values, so a mine appears with 1 chance in 40 per step.
				hayFuego = UnityEngine.Random.Range (-20, 20);

				if (hayFuego == 0 && posicion > 10) {
					crearObstaculos (posPintar);
				} 

				if (espacioOcupado < 0) {
					// The item pattern sits one unit above the block height passed in.
					espacioOcupado = crearItems (posicion, y + 1);
				}

				generarFondo1 (posicion);
				espacioOcupado--;
				// A block ends when this goes below 0, so a block of length 15 takes 16 steps.
				longitudBloque--;
				iteracionesBloque++;

				posicionDibujo--;
			}

			// Each step waits 0.015 seconds, which spreads the spawning across frames.
			yield return new WaitForSeconds(0.015f);
		}
	}

	void crearObstaculos(float pos)
	{
		float distanciaAlSuelo;
		int tipo;
		// Mines sit 9.5 units above ground blocks and 2 units above platforms.
		if (tipoBloque == 0) {
			distanciaAlSuelo = y + 9.5f;
		} else {
			distanciaAlSuelo = y + 2;
		}
		// Values 0 to 5 give a white mine (60 percent) and 6 to 9 a red one (40 percent).
		tipo = UnityEngine.Random.Range (0, 10);
		if (tipo < 6) {
			mostrarMinaBlanca (new Vector3(pos, distanciaAlSuelo, 0));
		}else{
			mostrarMinaRoja(new Vector3(pos, distanciaAlSuelo, 0));
		}
	}

	void mostrarImanes(Vector3 posicion)
	{
		int i;
		for (i = 0; i < imanes.Count; i++)
		{
			if (!(imanes[i].activeInHierarchy)) {
				imanes [i].transform.position = posicion;
				imanes [i].SetActive (true);
				break;
			}
		}

	}

	void mostrarEscudos(Vector3 posicion)
	{
		int i;
		for (i = 0; i < escudos.Count; i++)
		{
			if (!(escudos[i].activeInHierarchy)) {
				escudos [i].transform.position = posicion;
				escudos [i].SetActive (true);
				break;
			}
		}
	}

	void mostrarVidas(Vector3 posicion)
	{
		int i;
		for (i = 0; i < vidas.Count; i++)
		{
			if (!(vidas[i].activeInHierarchy)) {
				vidas [i].transform.position = posicion;
				vidas [i].SetActive (true);
				break;
			}
		}
	}

	void mostrarMinaBlanca(Vector3 posicion)
	{
		int i;
		for (i = 0; i < minasBlancas.Count; i++)
		{
			if (!(minasBlancas[i].activeInHierarchy)) {
				minasBlancas [i].transform.position = posicion;
				minasBlancas [i].SetActive (true);
				break;
			}
		}


	}

	void mostrarMinaRoja(Vector3 posicion)
	{
		int i;
		for (i = 0; i < minasRojas.Count; i++)
		{
			if (!(minasRojas[i].activeInHierarchy)) {
				minasRojas [i].transform.position = posicion;
				minasRojas [i].SetActive (true);
				break;
			}
		}
	}

	void mostrarTanque(Vector3 posicion)
	{
		int i;
		for (i = 0; i < tanques.Count; i++)
		{
			if (!(tanques[i].activeInHierarchy)) {
				tanques [i].transform.position = posicion;
				tanques [i].SetActive (true);
				break;
			}
		}

	}

	void mostrarDron(Vector3 posicion)
	{
		int i;
		for (i = 0; i < drones.Count; i++)
		{
			if (!(drones[i].activeInHierarchy)) {
				drones [i].transform.position = posicion;
				drones [i].SetActive (true);
				// The drone is parented to the camera, so it keeps its place relative to the view
				// as the camera moves.
				drones[i].transform.parent = camara.transform;
				break;
			}
		}

	}

	void crearEnemigos()
	{
		// Chooses among the objects tagged enemigo and matches on name; any other name spawns
		// nothing.
		int index = UnityEngine.Random.Range (0, enemigo1.Length);
		if (enemigo1 [index].name == "enemigo1") {
			mostrarTanque (new Vector3 (posicion , y + 6.1f, 0));

		} else if (enemigo1 [index].name == "enemigo2") {
			// Drones enter 30 units behind the camera's x, at a height of 8.5 to 10.5 and z -7.
			float camaraX = camara.transform.position.x - 30;
			float altura = 9.5f + UnityEngine.Random.Range (-1.0f, 1.0f);
			mostrarDron(new Vector3 (camaraX, altura, -7));



		}

	}


}
