/*
 * Drives a menu animation using the persistent datos object: after three counted starts the
 * Animator runs at a huge speed, so the animation is skipped in effect.
 */
using UnityEngine;

public class animationMenus : MonoBehaviour {

    AudioSource sonidos;
    datos datos;
    
	// Use this for initialization
	void Start () {
        sonidos = GetComponent<AudioSource>();
        datos = GameObject.Find("datos").GetComponent<datos>();
        if (datos.getYaIniciado() >= 3)
        {
            GetComponent<Animator>().speed = 1000000f;
        }
    }

    void tocarSonidos()
    {
        int s = datos.getSonidos();
        if (s == 1 && datos.getYaIniciado()<3)
        {
            sonidos.Play();
        }

        // Runs whether or not the sound played, so each call raises the in-memory start count by
        // one.
        datos.setYaIniciado(1);
    }

    void saltarPosicion()
    {

    }
	
	// Update is called once per frame
	void Update () {
        
    }

    
}
