/*
 * Toggles sound on and off. A saved value of 1 means on and any other value means off. Every check
 * reloads the button sprite from Resources and starts or stops the menu music to match.
 */
using UnityEngine;


using UnityEngine.UI;

public class botonSonidos : MonoBehaviour {

	datos datos;
	
	Sprite imagen;
	Image ima;

	GameObject boton;
	
	scriptMusicaMenu scriptSonidos;
	
	int sonidos;
	
	// Use this for initialization
	void Start () 
	{
		scriptSonidos = GameObject.Find("sonidosMenu").GetComponent<scriptMusicaMenu> ();
		datos = GameObject.Find ("datos").GetComponent<datos> ();
		comprobarEstado ();
	}
	
	public void pulsadoSonidos()
	{
		// The toggle must run first so that comprobarEstado reads the new value.
		cambiarEstado ();
		comprobarEstado ();
	}
	
	void comprobarEstado()
	{
		sonidos = datos.getSonidos ();
		if (sonidos == 1) 
		{
			imagen = Resources.Load ("tiles/menus/audio", typeof(Sprite)) as Sprite;
			scriptSonidos.iniciarMusicaMenu ();
		}
		else
		{
			imagen = Resources.Load ("tiles/menus/audio_no", typeof(Sprite)) as Sprite;
			scriptSonidos.pararMusica ();
		}
		boton = GameObject.Find ("btnSonidos");
		ima = boton.GetComponent<Image> ();
		ima.sprite = imagen;
	}
	
	void cambiarEstado()
	{
		sonidos = datos.getSonidos ();
		if (sonidos == 1) 
		{
			datos.setSonidos(2);
		} 
		else 
		{
			// Any value other than 1, including 0, turns sound on.
			datos.setSonidos(1);
		}
	}

}
