/*
 * Makes a body bob by moving its circle collider's vertical offset by 0.01 each frame between
 * about -1 and -0.5, reversing at either limit; starting from -0.6 and rising, it turns after
 * about ten frames.
 */
using UnityEngine;
using System.Collections;

public class scriptFlotar : MonoBehaviour {
	RaycastHit2D visto;
	public bool enSuelo;
	public float distanciaSuelo=1;
	CircleCollider2D cuerpo;
	Vector2 direc=new Vector2(0,-1);
	float fuerza=45;

	// Use this for initialization
	void Start () {
		cuerpo = this.gameObject.GetComponent<CircleCollider2D> ();
		StartCoroutine ("flotar");
	}

	void Update(){

	}

	IEnumerator flotar(){
		float pos = -0.6f;
		int direccion = 1;
		while (true) {
			if(pos<-1){
				direccion*=-1;
			}
			if(pos>-0.5f){
				direccion*=-1;
			}
			pos+=0.01f*direccion;
			cuerpo.offset=new Vector2(cuerpo.offset.x,pos);
			yield return new WaitForEndOfFrame();
		}
	}
}
