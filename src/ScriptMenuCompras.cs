/*
 * Shows the coin total on the shop screen and performs purchases. comprar takes a price and the
 * name of a locked item. It charges the coins and unlocks the item in saved data when the player
 * can afford it; otherwise it shows the noCoins notice.
 */
using UnityEngine;

using UnityEngine.UI;

public class ScriptMenuCompras : MonoBehaviour 
{
	scriptMusicaMenu sonidos;
	
	
	GameObject[] objetosFondo;
	
	
	GameObject camara;

	//datos guardados del jugador
	int maxPuntos;
	int maxDistancia;
	datos datos;

	GameObject fondoBoton;
	
	Text txtMonedasTotales;

	Text textoActivo;

	GameObject noCoins;

	
	GameObject enemigo1;
	
	void Awake () 
	{
		txtMonedasTotales=GameObject.Find("monedasTotalesMenus").GetComponent<Text>();
		sonidos = GameObject.Find("sonidosMenu").GetComponent<scriptMusicaMenu> ();
		datos = GameObject.Find ("datos").GetComponent<datos> ();

		maxPuntos = datos.getMonedas ();
		noCoins = GameObject.Find ("noCoins");
	}
	
	// Use this for initialization
	void Start () 
	{
		txtMonedasTotales.text=""+datos.getMonedas();
	}
	

	public void cargarMenuPrincipal()
	{
		sonidos.botonTocado ();
		Application.LoadLevel ("MainMenu");
	}

	public bool comprar(int precio,string objeto)
	{
		GameObject objetoSeleccionado = GameObject.Find (objeto);
		// A balance equal to the price is enough. With 120 coins and a price of 50, setMonedas
		// receives -50 and the label re-reads the new total.
		if(datos.getMonedas()>=precio)
		{
			datos.setMonedas(-precio);
			txtMonedasTotales.text=""+datos.getMonedas();
			// The lock's objetoEscondido is stored with value 1, then the lock object itself is
			// removed from the scene.
			datos.setElemento(objetoSeleccionado.GetComponent<scriptCandado>().objetoEscondido,1);
			Destroy(objetoSeleccionado);
			return true;
		}
		else
		{
			// The notice appears at double size 5 units above the item; controlMenus hides it
			// again by scaling it to zero on the next finished touch.
			noCoins.transform.localScale = new Vector3(2,2,1);
			noCoins.transform.position = new Vector2(objetoSeleccionado.transform.position.x,objetoSeleccionado.transform.position.y+5);
			return false;
		}
	}

}
