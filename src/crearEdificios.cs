using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class crearEdificios : MonoBehaviour {

    //Tag del elemento a generar
    public string tagElementos;
    GameObject camara;

    //Array para edificios1       
    GameObject[] edificios1;
    //Lista de objeto para edificios1
    List<GameObject> listEdificios1;
    
    
    public int numElementosLista;
    public float distanciaMax;
    public float distanciaMin;
    public float maxAltura;
    public float minAltura;
    public float maxZ;
    public float minZ;
    public float aumentoMax;
    public float aumentoMin;
    public float maxVelocidad;
    public float minVelocidad;
    public int densidad;

    // Use this for initialization
    void Start () {
        camara = GameObject.Find("Main Camera");

        listEdificios1 = new List<GameObject>();

        // Templates are found by tag once at Start; if none exist, nothing is created or shown.
        edificios1 = GameObject.FindGameObjectsWithTag(tagElementos);

        crearElementosFondo();
	}

    //Activamos su generación
    public void arrancamos()
    {
        StartCoroutine("mostrarElementos");
    }

    //Generamos y ocultamos los elementos a mostrar en un futuro mediante su instanciación
    void crearElementosFondo()
    {
        if (edificios1.Length > 0)
        {
            for (int i = 0; i < numElementosLista; i++)
            {
                GameObject edificio1 = Instantiate(edificios1[Random.Range(0, edificios1.Length)], new Vector3(0, 700, 0), Quaternion.identity) as GameObject;
                // Clones are parented to the camera so they travel with it, and wait hidden at y
                // 700.
                edificio1.transform.parent = camara.transform;
                edificio1.SetActive(false);
                listEdificios1.Add(edificio1); 
            }
            
        }
    }

    //Función que genera los elementos en base a los datos establecidos
    void mostrar()
    {
        
        if (edificios1.Length > 0)
        {
            int pos = Random.Range(0, 100);
            
            
            float alt = Random.Range(minAltura, maxAltura);
            
            float Z = Random.Range(minZ, maxZ);
           
            float vel = Random.Range(minVelocidad, maxVelocidad);
            
            float aumento = Random.Range(aumentoMin, aumentoMax);
            
            float posx = Random.Range(distanciaMin, distanciaMax);

            //Si el elemento aun no está activo, activamos y posicionamos en el lugar correspondiente
            for (int i = 0; i < listEdificios1.Count; i++)
            {
                if (!listEdificios1[i].activeInHierarchy)
                {
                    listEdificios1[i].GetComponent<scriptEdificios>().setVelocidad(vel);
                    // z grows with speed: vel 50 adds 0.5 to the drawn Z.
                    listEdificios1[i].transform.position = new Vector3(camara.transform.position.x+posx, alt, Z+vel/100);
                    listEdificios1[i].transform.localScale = new Vector3(1 * aumento, 1 * aumento, 1);
                    listEdificios1[i].SetActive(true);
                    break;
                }
            }
        }
    }


    //Corrutina encargada de la generación de los elementos. Comprueba si se puede generar o no y su densidad
    IEnumerator mostrarElementos()
    {
        while (true)
        {
            int prob = Random.Range(0, 1000);

            // Values run 0 to 999, so each 0.1 s tick shows an element with chance
            // (densidad+1)/1000; densidad 9 gives 1%, about one every 10 s.
            if (prob <= densidad)
            {
                mostrar();
            }
            
            yield return new WaitForSeconds(0.1f);
        }
    }
    


}
