using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Pooled projectile: moves every physics step and deactivates on an enemy hit, on ground or side
/// walls, or after tiempo seconds.
/// </summary>
public class scriptDisparo : MonoBehaviour
{

    public float daño;
    bool cargado;
    public float desv;
    public float velX;
    public float velY;
    public float tiempo;
    public int numBalas;
    public int bala;
    int giroY;
    static int balaActual = 0;
    Animator animaciones;
    float desvio;
    public int anim;
    Collider[] colider;

    void Awake()
    {
        animaciones = GetComponent<Animator>();
    }

    //Establecemos el número de balas disparables a la vez
    public void setNumBalas(int balas)
    {
        numBalas = balas;
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine("apagar");
        colider = gameObject.GetComponents<Collider>();

    }

    //Seteamos el valor de la animación
    public void setAnimaciones(int anima)
    {
        anim = anima;
    }

    //Establecemos el valor del desvío en altura al disparar
    public void setDesvio(float desvios)
    {
        desv = desvios;
    }

    //Tiempo en segundos que estará ese disparo activo. Puede ser 0 si se quiere que no desaparezca, por si hay algún misil teledirigido
    public void setTiempo(float t)
    {
        tiempo = t;
    }

    //Velocidad hacia X
    public void setVel(float vel)
    {
        velX = vel;
    }

    //Velocidad hacia Y
    public void setVelY(float vel)
    {
        velY = vel;
    }

    //Se activa cuando cobramos vida. Será el que se encargue de la desactivación de los disparos
    void OnEnable()
    {
        // Each activation restarts the timeout and draws a fresh vertical drift between -desv and
        // desv.
        StartCoroutine("apagar");
        animaciones.SetInteger("arma", anim);
        desvio = Random.Range(-desv, desv);
    }

    //Función que establece el daño del disparo
    public void setDaño(float damage)
    {
        daño = damage;
    }

    //Asigna la imágen de disparo seleccionada. Ha de estar precargada en el objeto ArmaCargada, de lo contrario tendremos valor null
    public void setImagen(Sprite imagen)
    {
        GetComponent<SpriteRenderer>().sprite = imagen;
    }
    
    void FixedUpdate()
    {
        // Vertical speed is drift plus velY; with desv 8 and velY 10 it lies between 2 and 18
        // units per second.
        transform.Translate(velX * Time.deltaTime, (desvio+velY) * Time.deltaTime, 0);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "enemigo")
        {
            // The enemy receives the damage through "golpeado"; deactivating returns the shot to
            // the pool.
            other.gameObject.SendMessage("golpeado", daño);
            print("tocado");
            gameObject.SetActive(false);
            
        }else if(other.gameObject.tag=="suelo" || other.gameObject.tag== "lateral")
        {
            gameObject.SetActive(false);
        }
    }

    //Desactiva el disparo si éste no ha colidado
    IEnumerator apagar()
    {
        // First pass only sets the flag, so the shot deactivates after one tiempo wait.
        bool apagar = false;
        while (true)
        {
            if (apagar)
            {
                gameObject.SetActive(false);
            }
            else
            {
                
                apagar = true;
            }
            // Deactivating stops this coroutine, so OnEnable restarts it with a fresh flag.
            yield return new WaitForSeconds(tiempo);
        }
    }
}
