/*
 * Runs the robot-choice screen. Awake caches references and reads the saved score and coins. Start
 * fills the labels and places the textoActivo label under the saved robot, and the two selection
 * methods save a new choice and move the label to match. generarFondos is a coroutine that every
 * three seconds may spawn a drifting background object through generarObjetosFondo.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class ScriptMenuArmas : MonoBehaviour 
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
	
	GameObject enemigo1;

	Text textoActivo;
	
	void Awake () 
	{
		sonidos = GameObject.Find("sonidosMenu").GetComponent<scriptMusicaMenu> ();
		datos = GameObject.Find ("datos").GetComponent<datos> ();
		camara = GameObject.Find ("Main Camera");
		distanciaMaxima = GameObject.Find("distanciaMaxima").GetComponent<Text>();
		puntosTotales= GameObject.Find("puntosTotales").GetComponent<Text>();
		maxDistancia = datos.getPuntuacion ();
		maxPuntos = datos.getMonedas ();
		textoActivo = GameObject.Find ("textoActivo").GetComponent<Text>();
	}
	
	// Use this for initialization
	void Start () 
	{
		Time.timeScale=1;
		distanciaMaxima.text = "Distancia Maxima: "+maxDistancia+"m"; 
		puntosTotales.text="Tuercas: "+maxPuntos;

		string seleccionado = datos.getRobot ();

		// Only robot1 and robot2 move the label (x -107 or 85, y -90); any other saved value
		// leaves it where the scene placed it.
		if(seleccionado=="robot1")
		{
		textoActivo.transform.localPosition = new Vector3(-107f,-90f,0);
		}
		if(seleccionado=="robot2")
		{
			textoActivo.transform.localPosition = new Vector3(85f,-90f,0);
		}
	}
	

	void FixedUpdate()
	{
	}

	IEnumerator generarFondos()
	{
		int i=0;
		while (true) 
		{
			// The integer overload excludes its maximum, so i is -1 or 0 and a spawn happens on
			// about half of the three-second ticks.
			i = Random.Range(-1,1);
			if(i==0)
			{
				generarObjetosFondo();
			}
			yield return new WaitForSeconds(3f);
		}
	}

	void generarObjetosFondo()
	{
		float xC;
		int indice = Random.Range (0,objetosFondo.Length);
		float yFondoAleatoria = Random.Range(-1f,8f);
		float signoLado = Random.Range (0,1);
		float direccionMovimiento = Random.Range(-6f,6f);
		float sizeFondo = Random.Range (0.5f, 2.5f);

		//si la velocidad esta a 0 va a dar problemas en la firma del lado de creacion,por lo que si es 0, espera a que salga un numero mayor y lo saca por la izquierda
		if(direccionMovimiento==0)
		{
			direccionMovimiento=6;
		}

		// Objects moving left start 15 units right of the camera and the reverse for rightward
		// ones. The extra 2 keeps the speed between 2 and 8 either way; for example, -3 becomes
		// -5, starting from the right.
		if (direccionMovimiento < 0) 
		{
			xC = camara.transform.position.x + 15;
			direccionMovimiento = direccionMovimiento-2;
		} 
		else 
		{
			xC = camara.transform.position.x - 15;
			direccionMovimiento = direccionMovimiento+2;
		}

		GameObject fondoInstanciado = Instantiate (objetosFondo[indice], new Vector3(xC,yFondoAleatoria,0f),Quaternion.identity) as GameObject;
		// Parenting to the camera keeps the object positioned relative to it, and Destroy removes
		// it after 20 seconds whatever its position.
		fondoInstanciado.transform.parent=camara.transform;
		Destroy(fondoInstanciado,20);

		if(direccionMovimiento>0)
		{
			// A negative x scale mirrors objects that travel right.
			fondoInstanciado.transform.localScale = new Vector3 (-sizeFondo,sizeFondo,1);
		}else
		{
			fondoInstanciado.transform.localScale = new Vector3 (sizeFondo,sizeFondo,1);
		}

		fondoInstanciado.GetComponent<Rigidbody2D>().velocity = new Vector2 (direccionMovimiento, 0f);

	}
	
	void seleccionRobot2()
	{
		datos.setRobot ("robot2");
		// Uses the same coordinates as Start, so the label lands in the same place whether the
		// choice was loaded or just made.
		textoActivo.transform.localPosition = new Vector3(85f,-90f,0);
		sonidos.botonTocado ();
	}
	
	void seleccionRobot1()
	{
		datos.setRobot ("robot1");
		textoActivo.transform.localPosition = new Vector3(-107f,-90f,0);
		sonidos.botonTocado ();
	}

	void cargarMenuPrincipal()
	{
		sonidos.botonTocado ();
		Application.LoadLevel ("MainMenu");
	}
}
