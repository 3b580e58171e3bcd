/*
 * Enemy sight check: every physics step it casts a ray along x, in the sign of direccion, from a
 * point three units ahead, and on hitting a Player-tagged collider sets avistado and raises the
 * alarm in main.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class buscaPersonaje : MonoBehaviour
{
    RaycastHit2D visto;
    public bool avistado;
    main main;
    public int direccion;
    mainEnemigo1 controlEnemigo1;
    float distancia = 100f;
    Vector2 direc;

    // Use this for initialization
    void Awake()
    {
        main = GameObject.Find("main").GetComponent<main>();
        controlEnemigo1 = GetComponent<mainEnemigo1>();
        // Built once in Awake, so direccion must already be set when the object wakes; later
        // changes move the ray origin but not its direction.
        direc = new Vector2(1 * direccion, 0);
    }

    void FixedUpdate()
    {
        Vector2 position = new Vector2(transform.position.x + 3 * direccion, transform.position.y);

        visto = Physics2D.Raycast(position, direc);


        if (visto.collider != null)
        {
            if (visto.collider.gameObject.tag == "Player")
            {
                avistado = true;
                main.alarmaDron();
            }
        }
        
    }
}
