using UnityEngine;
using System.Collections;

public class scriptApas : MonoBehaviour {

    int vRotacion;
	// Use this for initialization
	void Start () {
        StartCoroutine("girarAspas");
        // Integer Random.Range excludes 9, so each blade turns 1 to 8 degrees every 0.04 s.
        vRotacion = Random.Range(1, 9);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator girarAspas()
    {
        while (true)
        {
            transform.Rotate(0, 0, vRotacion);
            yield return new WaitForSeconds(0.04f);
        }
    }

}
