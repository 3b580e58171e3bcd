/*
 * Runs the start tutorial. The right and left buttons each hide themselves and count a press. Once
 * two presses are counted, the prompt reads GO! and a coroutine plays the GO sound and animation.
 * After 1.2 seconds, pulsadoGo hides the tutorial and sends arrancamos to main.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scriptTutorial : MonoBehaviour {
	GameObject botonDerecha,botonIzquierda,botonGo,main;
	int tocados;
	Animator animTxtGo;
	Text textoGo;
	bool iniciada=false;
	
	private static scriptTutorial scriptTuto;

	/// <summary>
	/// Keeps one instance; any later copy destroys its own game object.
	/// </summary>
	void Awake(){
		if (scriptTuto == null) {
			scriptTuto = this;
		}else if(scriptTuto != this){
			Destroy(this.gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		botonDerecha = GameObject.Find ("btnDerecha");
		botonIzquierda = GameObject.Find ("btnIzquierda");
		botonGo=GameObject.Find("btnEmpezar");
		textoGo=GameObject.Find ("txtEmpezar").GetComponent<Text> ();
		animTxtGo=GameObject.Find ("txtEmpezar").GetComponent<Animator> ();
		main = GameObject.Find ("main");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void pulsadoDerecho(){
		botonDerecha.transform.localScale = new Vector3 (0, 0, 0);
		tocados++;
	}

	public void pulsadoIzquierdo(){
		botonIzquierda.transform.localScale = new Vector3 (0, 0, 0);
		tocados++;
	}

	public void pulsadoGo(){
		// pulsadoGo is also called from the coroutine, so no Go press is needed once two presses
		// are counted.
		if(tocados==2){
			botonGo.transform.localScale = new Vector3(0,0,0);
			main.SendMessage("arrancamos");
			this.gameObject.transform.localScale=new Vector3(0,0,0);
		}
	}

	void FixedUpdate(){
		if(tocados==2){
			textoGo.text="GO!";
			if(!iniciada){
				StartCoroutine("arrancamos");
			}
		}
	}

	IEnumerator arrancamos(){
		bool yaArrancado=false;
		iniciada = true;
		while (true) {
			if (yaArrancado) {
				pulsadoGo ();
				break;
			} else {
				yaArrancado=true;
				main.SendMessage("sonidoGO");
				animTxtGo.SetTrigger ("animGO");
				yield return new WaitForSeconds (1.2f);
			}
		}
	}
}
