using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Weapon that clones the "disparo" object for every shot instead of reusing a pool.
/// </summary>
public class scriptArma : MonoBehaviour
{

    GameObject disparo;
    scriptMusicaJuego sonidos;
    public Sprite imagenProyectil;
    bool cargado = true;
    AudioSource[] sonidoRecarga;
    public int capacidadCargador = 30;
    int cargadorActual;
    public float cadencia = 0.1f;
    public float tiempoRecarga =2;
    public float daño = 5;
    bool recargado;
    bool yaRecargando;
    public float desvio = 0.3f;
    Text txtMunicion;

    // Use this for initialization
    void Awake()
    {
        sonidos = GameObject.Find("sonidosJuego").GetComponent<scriptMusicaJuego>();
        disparo = GameObject.Find("disparo");
        cargadorActual = capacidadCargador;
        txtMunicion = GameObject.Find("txtMunicion").GetComponent<Text>();
        // Index 0 is played as the reload sound and index 1 as the shot sound, so at least two
        // AudioSources are needed.
        sonidoRecarga = GetComponents<AudioSource>();

    }

    void Start()
    {
        
    }

    void OnEnable()
    {
        yaRecargando = recargado = false;
        StartCoroutine("carga");
    }

    //Actualizamos Estadísticas
    void FixedUpdate()
    {
        txtMunicion.text = "" + cargadorActual;
    }

    //Función que permite disparar el arma seleccionada.
    //El disparo no se realizará si tiene un tiempo de cadencia, la munición es 0 o estamos recargando
    public void disparar()
    {
        if (cargado && cargadorActual > 0)
        {
            sonidoRecarga[1].Play();
            GameObject disparoNuevo= Instantiate(disparo, new Vector3(transform.position.x, transform.position.y, 7f), Quaternion.identity) as GameObject;
            disparoNuevo.GetComponent<scriptDisparo>().setDesvio(Random.Range(-desvio,desvio));
            disparoNuevo.GetComponent<scriptDisparo>().setDaño(daño);
            disparoNuevo.GetComponent<scriptDisparo>().setImagen(imagenProyectil);
            // Each clone is destroyed one second after firing, whether or not it hit anything.
            Destroy(disparoNuevo, 1);
            cargadorActual -= 1;
            cargado = false;
        }else if(cargadorActual<1 && !yaRecargando)
        {
            StartCoroutine("recarga");
        }
    }

    //Corrutina encargada de la recarga del arma. Reproduce el sonido, el tiempo de recarga y si ha recargado, corta la ezcución de la misma
    IEnumerator recarga()
    {
        while (true)
        {
            // First pass plays the sound and waits tiempoRecarga; second pass refills. With
            // tiempoRecarga 2, ammo returns 2 s after the reload starts.
            if (recargado)
            {
                cargadorActual = capacidadCargador;
                recargado = false;
                yaRecargando = false;
                yield break;
            }
            else
            {
                sonidoRecarga[0].Play();
                yaRecargando = true;
                recargado = true;
                yield return new WaitForSeconds(tiempoRecarga);
            }
        }
    }

    //Corrutina encargada de la cadencia. Indica el tiempo necesario antes de disparar nuevamente la próxima bala
    IEnumerator carga()
    {
        while (true)
        {
            // Re-arms the trigger every cadencia seconds; at 0.1 that allows about ten shots per
            // second.
            if (!cargado) cargado = true;
            yield return new WaitForSeconds(cadencia);
        }
    }
    
}
