/*
 * Performs the same menu work as ScriptMainMenu. Awake looks up the sound controller, saved data
 * and score labels, and reads the stored best score and coin count. Start shows them and resets
 * the time scale. Every scene-change method first plays the button click, and empezarJuego starts
 * the game through the loading scene asynchronously.
 */
using UnityEngine;

using UnityEngine.UI;

public class ScriptMainMenus : MonoBehaviour {

	//ESTA CLASE REALIZA LAS MISMAS FUNCIONES QUE LA ScriptMainMenu.CS. CUANDO NECESITO REALIZAR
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
	
	void Awake () 
	{
		// Each lookup depends on an object with exactly this name existing in the scene; a missing
		// one makes GetComponent throw.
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
		distanciaMaxima.text = "BEST SCORE:"+maxDistancia; 
		puntosTotales.text=(""+maxPuntos);
		// Because Time.timeScale carries over between scenes, forcing 1 keeps menu timing normal
		// even if play was stopped before arriving here.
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
		// LoadLevelAsync returns immediately, so pararMusica runs while the loading scene is still
		// being loaded.
		Application.LoadLevelAsync ("loading");
		sonidos.pararMusica ();
	}
}
