/*
 * Keeps one menu-music player alive across scene loads. The first instance to wake stores itself
 * in the static field and survives loads, and any later copy destroys itself, so the menu track is
 * not doubled.
 */
using UnityEngine;

public class scriptMusicaMenu : MonoBehaviour {
	static private scriptMusicaMenu musica;
	private AudioSource musicaMenu;
	private AudioSource sonidoBoton;
	
	private datos datos;
	// Use this for initialization
	void Awake () {
		if (musica == null) {
			musica = this;
			DontDestroyOnLoad(gameObject);
			musicaMenu = GameObject.Find("musicaMenu").GetComponent<AudioSource>();
			sonidoBoton = GameObject.Find("sonidoBoton").GetComponent<AudioSource>();

		}else if(musica != this){
			Destroy(gameObject);
		}
		datos = GameObject.Find("datos").GetComponent<datos>();
	}
	void Start(){
		iniciarMusicaMenu ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void iniciarMusicaMenu(){
		if (datos.getSonidos() == 1) {
			// Checking isPlaying stops a repeated call from restarting a track that is already
			// playing.
			if(!musicaMenu.isPlaying){
				musicaMenu.Play();
			}
			print (musicaMenu.isPlaying);
		} else {
			musicaMenu.Stop();
		}
	}
	public void pararMusica(){
		musicaMenu.Stop ();

	}
		
	public void botonTocado(){
		if (datos.getSonidos() == 1){
			sonidoBoton.Play();
		}
	}
}
