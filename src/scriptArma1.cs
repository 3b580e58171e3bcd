using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Pooled weapon: setArma configures the "disparo" template and clones it into inactive shots that
/// disparar reactivates.
/// </summary>
public class scriptArma1 : MonoBehaviour
{
    public bool cargado;
    GameObject disparo;
    scriptMusicaJuego sonidos;
    int capacidadCargador;
    int balaActual = 1; //indice de la munición actual
    
    float cadencia;
    float tiempoRecarga;
    float damage;
    SpriteRenderer renderProyectil;
    Sprite imagenProyectil;
    int cargadorActual;
    bool recargado;
    bool yaRecargando;
    float desvio;
    Text txtMunicion;
    float tiempo;
    float velocidad;
    float velocidadY;
    int anim;
    List<GameObject> disparos; //Cantidad de disparos simultáneos
    int numBalas; //Número de balas soportadas al disparar
    scriptDisparo scriptDisparo;
    

    // Use this for initialization
    void Awake()
    {
        disparos = new List<GameObject>();
        sonidos = GameObject.Find("sonidosJuego").GetComponent<scriptMusicaJuego>();
        disparo = GameObject.Find("disparo");
        scriptDisparo = disparo.GetComponent<scriptDisparo>();
        // capacidadCargador is still 0 here, so the magazine is only filled once setArma runs.
        cargadorActual = capacidadCargador;
        txtMunicion = GameObject.Find("txtMunicion").GetComponent<Text>();
    }

    void Start()
    {
        
    }

    void OnEnable()
    {
        cargado = true;
        // Enabling runs a full reload cycle, refilling to capacidadCargador after tiempoRecarga.
        StartCoroutine("recarga");
    }

    //Función que permite disparar el arma seleccionada.
    //El disparo no se realizará si tiene un tiempo de cadencia, la munición es 0 o estamos recargando
    public void disparar()
    {
        float Y = 0;
        
        
        if (cargado && cargadorActual > 0)
        {
            sonidos.sonidoDisparo();
            
            for (int i = 1; i <= numBalas; i++)
            {
                // Shots 1, 2 and 3 get vertical speed 0, 10 and -10; any shot beyond the third
                // keeps -10.
                if (i == 1) Y = 0;
                if (i == 2) Y = 10;
                if (i == 3) Y = -10;
                //Comprobamos qué disparo no está activo para activarlo
                for (int s = 0; s < disparos.Count; s++)
                {
                    if (!disparos[s].activeInHierarchy)
                    {
                        disparos[s].GetComponent<scriptDisparo>().setVelY(Y);
                        // Shots appear 4 units ahead of the weapon, at z 1.
                        disparos[s].transform.position = new Vector3(transform.position.x + 4f, transform.position.y, 1f);
                        disparos[s].SetActive(true);
                        break;
                    }
                }
            }
            
            // One round is spent per trigger pull, however many shots numBalas fires.
            cargadorActual -= 1;
            cargado = false;
            // Firing stays blocked for one cadencia interval, e.g. 0.3 s with the pistol.
            StartCoroutine("carga");
        }
        else if (cargadorActual < 1 && !yaRecargando)
        {
            StartCoroutine("recarga");
        }
        txtMunicion.text = "" + cargadorActual;
    }

    //Corrutina encargada de la recarga del arma. Reproduce el sonido, el tiempo de recarga y si ha recargado, corta la ezcución de la misma
    IEnumerator recarga()
    {
        while (true)
        {
            if (recargado)
            {
                cargadorActual = capacidadCargador;
                recargado = false;
                yaRecargando = false;
                txtMunicion.text = "" + cargadorActual;
                yield break;
            }
            else
            {
                sonidos.sonidoRecarga();
                yaRecargando = true;
                recargado = true;
                yield return new WaitForSeconds(tiempoRecarga);
            }
        }
    }

    //Corrutina encargada de la cadencia. Indica el tiempo necesario antes de disparar nuevamente la próxima bala
    IEnumerator carga()
    {
        // First pass only waits; the second re-arms the trigger and ends, so exactly one cadencia
        // wait passes.
        bool percutido = false;
        while (true)
        {
            if (!percutido)
            {
                percutido = true;
            }else
            {
                cargado = true;
                percutido = false;
                break;
            }
            yield return new WaitForSeconds(cadencia);
        }
    }

    //Función que permite cambiar las características del disparo para seleccionar un arma distinta
    //Permite también el almacenamiento en memoria del arma respecto a la munición y el estado de la recarga (si estamos recargando)
    public void setArma(string nuevaArma)
    {
        // An unknown name keeps the previous stats but still refills the magazine and grows the
        // pool.
        if (nuevaArma == "arma1") //Arma microfusil
        {
            numBalas = 1;
            capacidadCargador = 30;
            cadencia = 0.1f;
            desvio = 8;
            tiempoRecarga = 2;
            damage = 50;
            velocidad = 70;
            tiempo = 0.7f;
            anim = 0;
        }else if(nuevaArma== "arma0") //Arma pistola
        {
            numBalas = 1;
            capacidadCargador = 6;
            cadencia = 0.3f;
            desvio = 1;
            tiempoRecarga = 2;
            damage = 26;
            velocidad = 50;
            tiempo = 1f;
            anim = 1;

        }else if(nuevaArma== "arma2") //Arma escopeta
        {
            numBalas = 3;
            capacidadCargador = 15;
            cadencia = 0.2f;
            desvio = 0;
            tiempoRecarga = 2;
            damage = 26;
            velocidad = 60;
            // Only this weapon sets velocidadY; the others keep whatever value it last had.
            velocidadY = 10;
            tiempo = 1f;
            anim = 2;
        }
        else if (nuevaArma == "arma3")
        {
            numBalas = 1;
            capacidadCargador = 10;
            cadencia = 0.5f;
            desvio = 5;
            tiempoRecarga = 3;
            damage = 26;
            velocidad = 35;
            tiempo = 10f;
            anim = 2;
            // The template keeps the homing component and the "misil" layer for every later
            // setArma call, since nothing removes them; the component is added only once.
            if (disparo.GetComponent<scriptMisilBuscador>() == null) disparo.AddComponent<scriptMisilBuscador>();
            disparo.layer = LayerMask.NameToLayer("misil");
        }
        cargadorActual = capacidadCargador;
        // Settings go onto the template before cloning so every new pooled copy carries them.
        scriptDisparo.setDesvio(desvio);
        scriptDisparo.setDaño(damage);
        scriptDisparo.setVel(velocidad);
        scriptDisparo.setVelY(velocidadY);
        scriptDisparo.setTiempo(tiempo);
        scriptDisparo.setAnimaciones(anim);
        scriptDisparo.setNumBalas(numBalas);

        //Generamos los disparos del tipo correspondiente
        foreach (GameObject viejo in disparos) Destroy(viejo);
        disparos.Clear();
        for (int i = 0; i < 100; i++)
        {
            GameObject disparoNuevo = Instantiate(disparo, new Vector3(0, 700, 0), Quaternion.identity) as GameObject;
            disparoNuevo.SetActive(false);
            disparos.Add(disparoNuevo);
        }
        txtMunicion.text = "" + capacidadCargador;
    }

}
