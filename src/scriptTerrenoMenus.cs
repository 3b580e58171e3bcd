/*
 * Generates endless decorative terrain for the menu scene from the moment Awake runs,
 * instantiating new objects directly instead of using pools. The generarTerreno coroutine picks
 * blocks of random length and height with gaps between them and lays one ground tile plus a column
 * of side tiles per step, sometimes adding coins or an enemy. posicion is the x cursor it
 * advances, and posicionDibujo is a 200-step budget that FixedUpdate refills once the cursor
 * passes 200 and is within 100 units of menuCamera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class scriptTerrenoMenus : MonoBehaviour
{
	private GameObject[] suelo;
	private GameObject[] lateral;
	private GameObject moneda;
	private GameObject player;
	private GameObject fuego;
	private GameObject vida;

	private float posicion;
	private int iteracionesBloque;
	private float alturaAnterior = -99;
	private int espacioOcupado = -1;
	private int longitudBloque = -1;
	/// <summary>
	/// Each generated step spends one unit of this budget; at 0 the coroutine idles until it is
	/// refilled.
	/// </summary>
	private float posicionDibujo = 200;
	private float tiempoDestruccion = 30;
	private float y;
	private GameObject camara;
	private GameObject[] enemigo1;

	void Awake()
	{
		suelo = GameObject.FindGameObjectsWithTag ("suelo");
		lateral = GameObject.FindGameObjectsWithTag ("lateral");
		camara = GameObject.Find ("menuCamera");
		fuego = GameObject.Find ("fuego");
		player = GameObject.Find ("player");
		moneda = GameObject.Find ("moneda");
		vida = GameObject.Find ("vida");
		enemigo1 = GameObject.FindGameObjectsWithTag ("enemigo");

		posicion = 0;
		alturaAnterior = -99;
		// Unlike the game scene, generation starts as soon as the object wakes.
		StartCoroutine(generarTerreno());//empezamos a generar los bloques del terreno en segundo plano
		print ("hola");
	}

	void FixedUpdate()
	{
		if (posicion > 200 )
		{//cuando hayamos construido 200 plataformas nos empezamos a mover mas lento para no agotar los recursos
			if (posicion - camara.transform.position.x < 100) {//hasta un poco mas que le damos a la camara
				posicionDibujo = 200;
			}
		}
	}

	//decide que items generar y cuanto espacio en x ocupa ese item
	private int crearItems(float posX, float posY)
	{
		// Values 0 to 15 pick the pattern; the height offset ranges from -3 to 2.
		int alea = UnityEngine.Random.Range (0, 16);
		int aleaY = UnityEngine.Random.Range (-3, 3);
		posY = posY + aleaY;
		if (alea == 1) {
			Instantiate (moneda, new Vector3 (posX, posY + 6, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 2, posY + 7, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 4, posY + 6, 0), Quaternion.identity);

			return 3;
		} 
		if (alea == 2) {
			//primera fila de monedas
			Instantiate (moneda, new Vector3 (posX, posY + 7, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 2, posY + 7, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 4, posY + 7, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 6, posY + 7, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 8, posY + 7, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 10, posY + 7, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 12, posY + 7, 0), Quaternion.identity);

			return 7;
		} 
		if (alea == 3) {
			Instantiate (moneda, new Vector3 (posX, posY +5, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 2, posY + 5.5f, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 4, posY + 6f, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 6, posY + 6.5f, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 8, posY + 7f, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 10, posY + 7.5f, 0), Quaternion.identity);
			Instantiate (moneda, new Vector3 (posX + 12, posY + 8f, 0), Quaternion.identity);

			return 7;
		} 
		// A roll of 13 to 15 (3 in 16) reserves 2 steps without placing anything.
		if (alea == 4) {
			int posiblidad = UnityEngine.Random.Range (0, 16);
			if ((posiblidad > 12)) {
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
			if (posicionDibujo > 0)
			{
				//si no estamos construyendo ningun bloque de terreno escogemos el siguiente
				if (longitudBloque < 0)
				{
					// Blocks run 10 to 29 steps; heights are integers from -8 to 2, and the gap is
					// 10 to 19 units.
					longitudBloque = UnityEngine.Random.Range (10, 30);
					iteracionesBloque = 0;
					y = UnityEngine.Random.Range (-8, 3);
						
					int vacio = UnityEngine.Random.Range (10, 20);//hasta el proximo bloque
					posicion = posicion + vacio;
						
					//controlamos el nivel del suelo
					if (alturaAnterior == -99) {
						alturaAnterior = y;
					} else if ((y - alturaAnterior) > 5) {
						// Limits a rise to 5 units above the previous block; drops are unlimited.
						y = alturaAnterior + 5;
					}
				}

				//Dibujamos el suelo del bloque
				alturaAnterior = y;
				hayFuego = UnityEngine.Random.Range (-10, 20);

				if (hayFuego == 1000 && posicion > 10) {
				} 

					hayEnemigo = UnityEngine.Random.Range (-12, 12);
					if (hayEnemigo == 0 && posicion > 10) {
						int index = UnityEngine.Random.Range (0, enemigo1.Length);
						if (enemigo1 [index].name == "enemigo1") {
							Instantiate (enemigo1 [index], new Vector3 (posicion , y-2, 0), Quaternion.identity);

						} else if (enemigo1 [index].name == "enemigo2") {
							Instantiate (enemigo1 [index], new Vector3 (posicion, y + 2.1f, 0), Quaternion.identity);
						}
					}

				// The cursor gains 2.2 while the offset loses 4.4 each step, so tiles are laid
				// right to left; for example, a start of 50 with length 10 puts the first tile at
				// 72 and the next at 69.8.
				Instantiate (suelo[UnityEngine.Random.Range (0, suelo.Length)], new Vector3 (posicion + (longitudBloque - iteracionesBloque) * 2.2f,
					y, 0),
					Quaternion.identity);

				// Seven side tiles stack below the ground, 1.8 units apart, reaching from y - 1.8
				// down to y - 12.6.
				for (int i = 1; i < 8; i++) {
					Instantiate (lateral [UnityEngine.Random.Range (0, lateral.Length)], new Vector3 (posicion + (longitudBloque - iteracionesBloque) * 2.2f,
						y - (1.8f * i), 0),
						Quaternion.identity);
				}

				// Once chosen, a pattern blocks further items for as many steps as it returned.
				if (espacioOcupado < 0) {
					espacioOcupado = crearItems(posicion,y);
				}

				posicion = posicion + 2.2f;
				espacioOcupado--;
				longitudBloque--;
				iteracionesBloque++;

				posicionDibujo--;
			}
			// One step per frame, which keeps instantiation spread out.
			yield return new WaitForEndOfFrame();
		}
	}

}
