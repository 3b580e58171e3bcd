/*
 * Turns touch input into player actions. arrancamos starts a coroutine that polls for the
 * Player-tagged scriptPlayer, and touches do nothing until it is found. Each frame every touch in
 * the lower 80% of the screen is routed by side: the left half jumps and the right half shoots.
 * While main reports death, the time scale is reset to 1 instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class control : MonoBehaviour
{

    Ray rayo;
    RaycastHit2D tocado;
    Vector2 posicionTocado;
    Vector2 direccionTocado = new Vector2(-0.001f, 0);
    float tiempoTocado = 0;
    scriptPlayer player;
    main main;
    bool puedoReiniciar;

    void Awake()
    {
        main = GameObject.Find("main").GetComponent<main>();
    }
    // Use this for initialization
    void Start()
    {
        
        puedoReiniciar = false;

    }

    public void arrancamos()
    {
        StartCoroutine("jugadorDisponible");
    }

    IEnumerator jugadorDisponible()
    {
        // Polls every 0.1 s; if the tagged object lacks scriptPlayer, GetComponent gives null and
        // the search keeps going.
        while (player == null)
        {
            GameObject jug = GameObject.FindGameObjectWithTag("Player");
            if (jug != null)
            {
                player = GameObject.FindGameObjectWithTag("Player").GetComponent<scriptPlayer>();
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (main.muerto)
        {
            Time.timeScale = 1;
        }
        else
        {
            foreach (Touch toque in Input.touches)
            {
                rayo = Camera.main.ScreenPointToRay(toque.position);
                posicionTocado = new Vector2(toque.position.x, toque.position.y);

                tocado = Physics2D.Raycast(posicionTocado, direccionTocado, 0.1f);
                // Positions are normalized by screen size, e.g. a touch at y=1700 on a 1920-pixel
                // screen gives about 0.89 and is ignored.
                if (posicionTocado.y / Screen.height < 0.8)
                {
                    if (posicionTocado.x / Screen.width < 0.5)
                    {
                        // Jump fires only on the first frame of a touch, so holding does not
                        // repeat it.
                        if (toque.phase == TouchPhase.Began)
                        {
                            tiempoTocado = 0;
                            if (player != null)
                            {
                                player.SendMessage("saltar", 1);
                            }
                        }
                    }
                    else if (posicionTocado.x / Screen.width > 0.5 && player != null)
                    {
                        // Shooting is sent every frame the touch lasts, in any phase; a touch
                        // exactly on the centre line (x/width = 0.5) does neither.
                        player.SendMessage("dispara");
                    }
                }

            }
        }
    }   
}
