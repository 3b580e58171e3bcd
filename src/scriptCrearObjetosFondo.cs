/*
 * Spawns background objects near the camera. A coroutine started in Awake tries a spawn every
 * three seconds. Each spawn picks a random prefab from the objects tagged objetosFondo and enters
 * from the side opposite its direction of travel. Each spawned object is destroyed after twenty
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class scriptCrearObjetosFondo : MonoBehaviour {
	
	GameObject[] objetosFondo;
	GameObject camara;
	// Use this for initialization
	void Awake () {
		objetosFondo = GameObject.FindGameObjectsWithTag("objetosFondo");
		camara=GameObject.FindGameObjectWithTag("MainCamera");
		StartCoroutine("generarFondos");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator generarFondos(){
		int x=0;
		while(true){
			// The int overload excludes the upper bound, so this gives -1 or 0 and roughly half
			// the tries spawn.
			x = Random.Range(-1,1);
			if(x==0){
				generarObjetosFondo();
			}
			yield return new WaitForSeconds(3);
		}
	}
	


	void generarObjetosFondo(){
		float posicionX;
		int nObjeto = Random.Range (0,objetosFondo.Length);
		float posicionY = Random.Range (-1f, 8f);
		float direccion = Random.Range (0, 1);
		float velocidad = Random.Range (-6f, 6f);
		float tamanio = Random.Range (0.5f, 2.5f);
		if (velocidad == 0) {
			velocidad=6;
		} 
		// Negative speed enters 15 units right of the camera and moves left, positive enters 15
		// units left and moves right; the extra 2 sets a minimum speed, e.g. -3 becomes -5 and 4
		// becomes 6.
		if (velocidad < 0) {
			posicionX=camara.transform.position.x+15;
			velocidad -= 2; 
		}else{
			posicionX=camara.transform.position.x-15;
			velocidad += 2;
		}
		GameObject objeto = Instantiate(objetosFondo[nObjeto], new Vector3(posicionX,posicionY,0), Quaternion.identity) as GameObject;
		objeto.transform.parent=camara.transform;
		Destroy(objeto,20);
			if(velocidad>0){
				objeto.transform.localScale=new Vector3(-tamanio,tamanio,1);
			}else{
				objeto.transform.localScale=new Vector3(tamanio,tamanio,1);
			}
		objeto.GetComponent<Rigidbody2D> ().velocity = new Vector2(velocidad,0);
	}
	
}
