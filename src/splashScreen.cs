/*
 * Shows the splash for espera seconds and then loads the mainMenu scene; the loop's first pass
 * only waits.
 */
using UnityEngine;
using System.Collections;

public class splashScreen : MonoBehaviour {
	public float espera;
	
	void Start () {
		StartCoroutine("cargar");
	}

	void Update () {

	}

	IEnumerator cargar(){
		bool cargar=false;
		while (true) {
			if (!cargar) {
				cargar=true;
			}else{
				Application.LoadLevel("mainMenu");
			}
			yield return new WaitForSeconds(espera);
		}
	}
}
