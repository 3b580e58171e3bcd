/*
 * Patrols a ground enemy sideways at a random whole speed from 3 to 11. Every 0.1 seconds it
 * checks for ground 1.5 units ahead and 2.4 below. With no ground there, it turns around and
 * mirrors its scale to face the new way.
 */
using UnityEngine;
using System.Collections;

public class scriptMovimientoEnemigo : MonoBehaviour {
	public float distanciaSuelo=-3;
	public bool enSuelo;
	public float velocidad;
	int direccion;
	public float factorForma=1;
	
	void OnEnable () {
		StartCoroutine ("mirarSuelo");
	}

	void Awake () {
		velocidad=Random.Range(3,12);
		direccion=Random.Range(0,1);
		if(direccion!=1){
			direccion=-1;
			transform.localScale=new Vector3(-direccion*factorForma,factorForma,factorForma);
		}
	}

	void Start () {
		StartCoroutine ("mirarSuelo");
	}

	void Update () {
	
	}

	void FixedUpdate () {
		transform.Translate (velocidad * direccion * Time.deltaTime, 0, 0);
	}
	
	IEnumerator mirarSuelo(){
		while (true) {
			enSuelo = Physics2D.OverlapCircle (new Vector2 (transform.position.x+1.5f*direccion,transform.position.y - 2.4f), 0.4f, 1<<LayerMask.NameToLayer("suelo"));
			if(!enSuelo){
				direccion = direccion*(-1);
				transform.localScale = new Vector3 (-direccion*factorForma,factorForma,factorForma);
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
}
