/*
 * Caches the menu sound controller and saved data on the robot screen and reads the coin total.
 * cargarMenuPrincipal plays the button sound and returns to the MainMenu scene.
 */
using UnityEngine;

using UnityEngine.UI;

public class ScriptMenuRobots : MonoBehaviour 
{
	scriptMusicaMenu sonidos;


	GameObject[] objetosFondo;


	GameObject camara;

	Text distanciaMaxima;
	Text puntosTotales;
	int maxPuntos;
	int maxDistancia;

	datos datos;

	GameObject fondoBoton;

	Text textoActivo;

	GameObject enemigo1;

	void Awake () 
	{
		sonidos = GameObject.Find("sonidosMenu").GetComponent<scriptMusicaMenu> ();
		datos = GameObject.Find ("datos").GetComponent<datos> ();
		maxPuntos = datos.getMonedas ();

	}



	public void cargarMenuPrincipal()
	{
		sonidos.botonTocado ();
		Application.LoadLevel ("MainMenu");
	}

}
