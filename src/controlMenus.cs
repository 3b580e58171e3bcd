/*
 * Handles taps on the shop and selection screens. Each finished touch is probed with a 2D raycast.
 * Tapping a lock shows the confirm button above it and loads the lock's price and name into it,
 * and tapping the confirm button makes the purchase through ScriptMenuCompras. Tapping a robot,
 * weapon or level saves it in datos and swaps sprites so only that item shows its selected
 * version. Start highlights the item already saved for the current scene.
 */
using UnityEngine;

using UnityEngine.UI;

public class controlMenus : MonoBehaviour {

	//movimiento y control del raton
	Ray rayo;
	RaycastHit2D tocado;
	/// <summary>
	/// A ray of length 0.1 in this near-zero direction acts as a point probe at the touch position.
	/// </summary>
	Vector2 direccionTocado=new Vector2(-0.001f,0);
	Vector2 posicionTocado;

	ScriptMenuCompras compras;
	scriptConfirmarMenu confirmar;
	datos datos;
	scriptCandado candado;

	//variables para el control de compras:
	bool confirmado;
	int monedas;
	int precio;
	string robot;

	GameObject monedasTotales;
	SpriteRenderer spriteRobot;
	GameObject selec;

	GameObject btnConfirmarMenus;
	
	GameObject noCoins;
	// Use this for initialization
	void Start () 
	{
		noCoins = GameObject.Find ("noCoins");
		datos = GameObject.Find ("datos").GetComponent<datos> ();
		monedas = datos.getMonedas ();
		compras = GameObject.Find ("main").GetComponent<ScriptMenuCompras> ();
		btnConfirmarMenus = GameObject.Find ("btnConfirmarMenus");

		if (monedasTotales != null) 
		{
			monedasTotales.GetComponent<Text>().text=""+monedas;
		}

		// The saved name doubles as the name of the scene object to highlight, so the two must
		// match or Find returns null.
		if (Application.loadedLevelName == "seleccionRobots") 
		{
			selec = GameObject.Find (datos.getRobot());
			cambiarImagen(selec);
		}
		else if (Application.loadedLevelName == "seleccionArmas") 
		{
			selec = GameObject.Find (datos.getArma());
			cambiarImagenArma(selec);
		}
		else if (Application.loadedLevelName == "seleccionNiveles") 
		{
			selec = GameObject.Find (datos.getNivel());
			cambiarImagenNivel(selec);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Only touches in the Ended phase act, so a tap triggers once when the finger lifts.
		foreach (Touch toq in Input.touches) 
		{
			if (toq.phase == TouchPhase.Ended) {

				//oculto siempre el letrero de no tienes suficientes monedas...
				noCoins.transform.localScale = new Vector3 (0, 0, 0);

				rayo = Camera.main.ScreenPointToRay (toq.position);
				// Only the x and y of the ray origin are kept for the 2D probe.
				posicionTocado = new Vector2 (rayo.origin.x, rayo.origin.y);
				tocado = Physics2D.Raycast (posicionTocado, direccionTocado, 0.1f);
				if (tocado.collider == null) {
					btnConfirmarMenus.SetActive (false);
				} else {
					//PRIMERO COMPROBAMOS SI HA PULSADO A CONFIRMARMENUS:
					if (tocado.collider.gameObject.name == "btnConfirmarMenus") {
						scriptConfirmarMenu confirmar = GameObject.Find ("btnConfirmarMenus").GetComponent<scriptConfirmarMenu> ();

						// The price and item name come from the values cargarDatosCompra stored
						// when the lock was tapped.
						compras.comprar (confirmar.precio, confirmar.getObjeto ());

						//una vez comprado....
						btnConfirmarMenus.SetActive (false);

					} else if (tocado.collider.gameObject.tag == "candado") {
						GameObject objeto = GameObject.Find (tocado.collider.gameObject.name);
						btnConfirmarMenus.SetActive (true);
						btnConfirmarMenus.transform.position = new Vector3 (objeto.transform.position.x, objeto.transform.position.y + 5, 0);

						cargarDatosCompra (objeto);
					} else if (tocado.collider.gameObject.tag == "selectRobot") {
						      string robotSeleccionado = tocado.collider.gameObject.name;
						// The robot must be saved before cambiarImagen runs, because it builds the
						// sprite path from datos.getRobot rather than from the tapped object.
						datos.setRobot (robotSeleccionado);
						cambiarTodasImagenesRobots ();
						cambiarImagen (tocado.collider.gameObject);

						btnConfirmarMenus.SetActive (false);
					} else if (tocado.collider.gameObject.tag == "selectArma") {
						string arma = tocado.collider.gameObject.name;
						datos.setArma (arma);
						cambiarTodasImagenesArmas ();
						cambiarImagenArma (tocado.collider.gameObject);
						btnConfirmarMenus.SetActive (false);
					} else if (tocado.collider.gameObject.tag == "selectNivel") {
						string nivel = tocado.collider.gameObject.name;
						
						datos.setNivel (nivel);
						cambiarTodasImagenesNiveles();
						cambiarImagenNivel(tocado.collider.gameObject);
						
						btnConfirmarMenus.SetActive (false);
					} else {
						btnConfirmarMenus.SetActive (false);
						// break leaves the foreach, so any further ended touches in this frame are
						// ignored.
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Copies the lock's name and price into the confirm button, where the confirm branch of Update
	/// reads them back.
	/// </summary>
	void cargarDatosCompra(GameObject objeto)
	{
		candado = objeto.GetComponent<scriptCandado> ();
		btnConfirmarMenus.GetComponent<scriptConfirmarMenu> ().setObjeto (candado.gameObject.name);
		btnConfirmarMenus.GetComponent<scriptConfirmarMenu> ().setPrecio(candado.getPrecio ());

	}

	void taparRobots()
	{

	}

	void cambiarTodasImagenesArmas()
	{
		
		GameObject[] armas = GameObject.FindGameObjectsWithTag("selectArma");
		for (int i=0; i<armas.Length; i++) 
		{
			// Every item gets its b sprite, the unselected look; for a weapon named x the path is
			// sprites/elemMenus/menuArmas/menu-xb.
			string sprite = "sprites/elemMenus/menuArmas/menu-"+armas[i].name+"b";
			Sprite sr = Resources.Load (sprite, typeof(Sprite)) as Sprite;
			armas[i].GetComponent<SpriteRenderer>().sprite=sr;
			
		}
		
	}
	
	void cambiarImagenArma(GameObject seleccion)
	{
		
		SpriteRenderer miSelec = seleccion.GetComponent<SpriteRenderer>();
		// The a sprite marks the selection. The path comes from the saved weapon, so setArma must
		// run first.
		string sprite = "sprites/elemMenus/menuArmas/menu-"+datos.getArma()+"a";
		Sprite sr = Resources.Load (sprite, typeof(Sprite)) as Sprite;
		miSelec.sprite=sr;
	}
	
	void cambiarImagenNivel(GameObject seleccion)
	{
		SpriteRenderer miSelec = seleccion.GetComponent<SpriteRenderer>();
		string sprite = "sprites/elemMenus/menuNivel/menu-"+datos.getNivel()+"a";
		Sprite sr = Resources.Load (sprite, typeof(Sprite)) as Sprite;
		miSelec.sprite=sr;
	}
	
	void cambiarTodasImagenesNiveles()
	{
		
		GameObject[] niveles = GameObject.FindGameObjectsWithTag("selectNivel");
		for (int i=0; i<niveles.Length; i++) 
		{
			string sprite = "sprites/elemMenus/menuNivel/menu-"+niveles[i].name+"b";
			Sprite sr = Resources.Load (sprite, typeof(Sprite)) as Sprite;
			niveles[i].GetComponent<SpriteRenderer>().sprite=sr;
			
		}
		
	}



	void cambiarTodasImagenesRobots()
	{
		
		GameObject[] robots = GameObject.FindGameObjectsWithTag("selectRobot");
		for (int i=0; i<robots.Length; i++) 
		{
			string sprite = "sprites/elemMenus/menuRobots/menu-"+robots[i].name+"b";
			Sprite sr = Resources.Load (sprite, typeof(Sprite)) as Sprite;
			robots[i].GetComponent<SpriteRenderer>().sprite=sr;
		
		}
		
	}
	
	///ROBOTS-----
	void cambiarImagen(GameObject seleccion)
	{
		
		SpriteRenderer miSelec = seleccion.GetComponent<SpriteRenderer>();
		string sprite = "sprites/elemMenus/menuRobots/menu-"+datos.getRobot()+"a";
		Sprite sr = Resources.Load (sprite, typeof(Sprite)) as Sprite;
		miSelec.sprite=sr;
	}
}
