/*
 * Plays the game's music and sound effects on demand. Start looks up each AudioSource by the name
 * of its scene object and reads the sound setting from datos once. Every public method then sets a
 * fixed volume and plays its source only when that setting equals 1. Start has to run before any
 * of these methods are called, since every source is null until then. Stopping the melody is the
 * one action that ignores the setting.
 */
using UnityEngine;

public class scriptMusicaJuego : MonoBehaviour {
	static private scriptMusicaMenu musica;
	private AudioSource dolor;
	private AudioSource salto;
	private AudioSource tocarSuelo;
	private AudioSource cogerVida;
	private AudioSource melodia;
	private AudioSource cogerMoneda;
	private AudioSource disparo;
	private AudioSource recarga;
    private AudioSource explosionRobot;
    private AudioSource minaRoja;
    private AudioSource alarmaDron;
    private AudioSource musicaMuerte;
    private AudioSource go;
    private datos datos;
	private int conSonidos;

	// Use this for initialization
	void Start () {
        go = GameObject.Find("sonidoGO").GetComponent<AudioSource>();
        dolor = GameObject.Find("sonidoDolor").GetComponent<AudioSource>();
		minaRoja = GameObject.Find("sonidoMinaRoja").GetComponent<AudioSource>();
		salto = GameObject.Find("sonidoSaltar").GetComponent<AudioSource>();
		tocarSuelo = GameObject.Find("sonidoTocarSuelo").GetComponent<AudioSource>();
		cogerVida = GameObject.Find("sonidoCogerVida").GetComponent<AudioSource>();
		melodia = GameObject.Find("sonidoJuego").GetComponent<AudioSource>();
        musicaMuerte = GameObject.Find("musicaMuerte").GetComponent<AudioSource>();
        cogerMoneda = GameObject.Find("sonidoCogerMoneda").GetComponent<AudioSource>();
        alarmaDron = GameObject.Find("sonidoAlarmaDron").GetComponent<AudioSource>();
        explosionRobot = GameObject.Find("sonidoExplosionRobot").GetComponent<AudioSource>();
        disparo = GameObject.Find("sonidoDisparo").GetComponent<AudioSource>();
        recarga = GameObject.Find("sonidoRecarga").GetComponent<AudioSource>(); 
		datos = GameObject.Find("datos").GetComponent<datos>();
		// The setting is read only here, so a change made in datos later in the scene is not seen
		// by this object, and any value other than 1 silences every effect below.
		this.conSonidos = datos.getSonidos();



		// The loaded level picks the melody: scene02 and scene03 replace the default sonidoJuego
		// source with their own, and any other scene keeps it.
		if (Application.loadedLevelName == "scene02") {
            melodia = GameObject.Find("sonidoEscenario2").GetComponent<AudioSource>();
        } else if(Application.loadedLevelName == "scene03"){
            melodia = GameObject.Find("sonidoEscenario3").GetComponent<AudioSource>();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void iniciarMusicaJuego(){
		if (conSonidos == 1) {
			melodia.volume = 0.4f;
			melodia.Play();
		}
	}


	/// <summary>
	/// Stops whichever source Start chose as the melody, even when sounds are off.
	/// </summary>
	public void pararMusicaJuego(){
		melodia.Stop ();
	}

	public void sonidoSalto(){
		if (conSonidos == 1) {
			salto.volume = 0.4f;
			salto.Play();
		}
		
	}

    public void sonidoDisparo()
    {
        if (conSonidos == 1)
        {
            disparo.volume = 0.4f;
            disparo.Play();
        }

    }
    public void sonidoRecarga()
    {
        if (conSonidos == 1)
        {
            recarga.volume = 0.4f;
            recarga.Play();
        }

    }

    public void sonidoAlarmaDron()
    {
        if (conSonidos == 1)
        {
            alarmaDron.volume = 0.4f;
            alarmaDron.Play();
        }

    }

    public void sonidoMuerte()
    {
        if (conSonidos == 1)
        {
            musicaMuerte.volume = .4f;
            musicaMuerte.Play();
        }

    }

    public void sonidoGO()
    {
        if (conSonidos == 1)
        {
            go.volume = .4f;
            go.Play();
        }

    }

    public void sonidoCogerVida(){
		if (conSonidos == 1) {
			cogerVida.volume = 0.4f;
			cogerVida.Play();
		}
	}

	public void sonidoTocarSuelo(){
		if (conSonidos == 1) {
			tocarSuelo.volume = 0.4f;
			tocarSuelo.Play();
		}
	}

	public void sonidoDolor(){
		if (conSonidos == 1) {
            
            // The phone vibrates on damage only when sounds are enabled, because the call sits
            // inside the same check.
            Handheld.Vibrate();
			dolor.volume = 0.4f;
            dolor.Play();
		}
	}

	public void sonidoMinaRoja(){
		if (conSonidos == 1) {
			// The red mine and the robot explosion play at full volume, 1, while every other
			// effect uses 0.4.
			minaRoja.volume = 1f;
			minaRoja.Play();
		}
	}

	public void sonidoCogerMoneda(){
		if (conSonidos == 1) {
			cogerMoneda.volume = 0.4f;
			cogerMoneda.Play();
		}
	}

    public void sonidoExplosionRobot()
    {
        if (conSonidos == 1)
        {
            explosionRobot.volume = 1f;
            explosionRobot.Play();
        }
    }
}
