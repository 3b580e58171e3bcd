/*
 * Drives a menu screen. Awake caches the menu music controller, the saved-data component and two
 * score labels, and reads the best score and coin total from saved data. Start then writes those
 * values into the labels. Each navigation method plays the button sound before changing scene, and
 * starting the game goes through the loading scene.
 */
using UnityEngine;

using UnityEngine.UI;

public class ScriptMainMenu : MonoBehaviour {

	//ESTA CLASE REALIZA LAS MISMAS FUNCIONES QUE LA ScriptMainMenus.CS. CUANDO NECESITO REALIZAR
	//CAMBIOS DEBO REALIZARLOS AMBOS!! RECORDATORIO

	scriptMusicaMenu sonidos;
	

	GameObject[] objetosFondo;
	

	GameObject camara;

	Text distanciaMaxima;

	Text puntosTotales;
	int maxPuntos;
	int maxDistancia;

	datos datos;

	gestionRecords records;

	GameObject fondoBoton;

	GameObject enemigo1;

	scriptMonedas moneda;

	Text textoActivo;

	/// <summary>
	/// GameObject.Find returns null when no object has the given name, so GetComponent throws here
	/// if the scene lacks sonidosMenu, datos, distanciaMaxima or puntosTotales.
	/// </summary>
	void Awake () 
	{
		sonidos = GameObject.Find("sonidosMenu").GetComponent<scriptMusicaMenu> ();
		datos = GameObject.Find ("datos").GetComponent<datos> ();
		camara = GameObject.Find ("Main Camera");
		distanciaMaxima = GameObject.Find("distanciaMaxima").GetComponent<Text>();
		puntosTotales= GameObject.Find("puntosTotales").GetComponent<Text>();
		maxDistancia = datos.getPuntuacion ();
		maxPuntos = datos.getMonedas ();
	}
	
	// Use this for initialization
	void Start () 
	{
		// Awake runs before Start, so the two score fields already hold the saved values when the
		// labels are written.
		distanciaMaxima.text = "BEST SCORE:"+maxDistancia; 
		puntosTotales.text=(""+maxPuntos);
		// Time.timeScale persists across scene loads, so setting it back to 1 keeps the menu at
		// normal speed if it was entered with time stopped.
		Time.timeScale=1;
	}
	


	void cargarMenuPrincipal()
	{
		sonidos.botonTocado ();
		Application.LoadLevel ("MainMenu");
	}

	void cargarOpciones()
	{
		sonidos.botonTocado ();
		Application.LoadLevel ("menuOpciones");
	}

	void cargarSeleccionRobots()
	{
		sonidos.botonTocado ();
		Application.LoadLevel ("seleccionRobots");
	}

	void cargarSeleccionNiveles()
	{
		sonidos.botonTocado ();
		Application.LoadLevel ("seleccionNiveles");
	}

	void cargarSeleccionArmas()
	{
		sonidos.botonTocado ();
		Application.LoadLevel ("seleccionArmas");
	}

	void cargarPodium()
	{
		sonidos.botonTocado ();
		Application.LoadLevel ("podium");
	}

	void salirJuego()
	{
		sonidos.botonTocado ();
		Application.Quit ();
	}

	void empezarJuego()
	{
		sonidos.botonTocado ();
		// The new scene loads in the background while the menu music is stopped in the same frame.
		Application.LoadLevelAsync ("loading");
		sonidos.pararMusica ();
	}
}
