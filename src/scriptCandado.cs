/*
 * Lock over a hidden item: on Start it destroys itself when datos reports the item's stored state
 * as 1, and otherwise exposes the item key and price until destruirCandado removes it.
 */
using UnityEngine;

public class scriptCandado : MonoBehaviour {

    public string objetoEscondido;
    datos datos;
    int valorCargado;
    public int valor;
    
	// Use this for initialization
	void Start () {
        datos = GameObject.Find("datos").GetComponent<datos>();
        valorCargado = datos.estadoElemento(objetoEscondido);

        if (valorCargado == 1)
        {
            Destroy(gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public string objeto()
    {
        return objetoEscondido;
    }

    public void destruirCandado()
    {
        Destroy(gameObject);
    }

    public int getPrecio()
    {
        return valor;
    }
}
