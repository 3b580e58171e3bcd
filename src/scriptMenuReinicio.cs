/*
 * Drives the pause and death panel. Start finds its pieces by name and hides both buttons at zero
 * scale. mostrarSeguir shows the paused view and mostrarContinuar the death view. The public
 * methods resume, reload the scene, return to mainMenu or buy a continue.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scriptMenuReinicio : MonoBehaviour {
	Animator anim;
	GameObject btnSeguir,btnContinuar,menuReinicio,mensaje,btnConfirmar;
	Text yourScore;
	main main;
	bool confirmado=false;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		yourScore=GameObject.Find ("yourscore").GetComponent<Text> ();
		btnSeguir = GameObject.Find ("btnSeguir");
		btnContinuar = GameObject.Find ("btnContinuar");
		menuReinicio = GameObject.Find ("menuReinicio");
		mensaje = GameObject.Find ("mensajeReinicio");
		btnConfirmar = GameObject.Find ("btnConfirmar");
		btnSeguir.transform.localScale = new Vector3 (0f, 0f, 0f);
		btnContinuar.transform.localScale = new Vector3 (0f, 0f, 0f);
		main = GameObject.Find ("main").GetComponent<main> ();
		btnConfirmar.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	private void mostrarContinuar(){
		mensaje.GetComponent<Text> ().text="YOU ARE DEAD";
		btnSeguir.transform.localScale = new Vector3 (0f, 0f, 0f);
		btnContinuar.transform.localScale = new Vector3(1f,1f,1f);
		// The continue button starts disabled, and activarBotonPausa enables it after one
		// three-second wait, because the coroutine's first pass only yields.
		btnContinuar.GetComponent<Button>().interactable=false;
		yourScore.text="SCORE: "+main.verDistancia();
		StartCoroutine("activarBotonPausa");
		anim.SetBool ("personajeMuerto",true);
	}

	private void mostrarSeguir(){
		mensaje.GetComponent<Text> ().text="PAUSED";
		menuReinicio.transform.localScale=new Vector3(1f,1f,1f);
		btnSeguir.transform.localScale = new Vector3 (1f, 1f, 1f);
		btnContinuar.transform.localScale = new Vector3 (0f, 0f, 0f);
		yourScore.text="SCORE: "+main.verDistancia();
		anim.SetBool ("enPausa", true);
	}
	
	public void cargarPrincipal(){
		Application.LoadLevel ("mainMenu");
	}
	
	public void seguir(){
		// Puts time scale back to 1 so physics and scaled waits run at normal speed.
		Time.timeScale = 1;
		anim.SetBool ("enPausa", false);
	}

	public void reiniciar(){
		Application.LoadLevel (Application.loadedLevel);
	}

	public void continuarJuego(){
		// Continuing takes two steps. The first press only shows the confirm button, and confirmar
		// then retries with confirmation set. A failed 2000 purchase keeps the confirm button
		// shown. A successful one closes the panel, removes the clone named esquela, clears the
		// confirmation and restarts play through main.
		if (confirmado) {
			if (main.comprar(2000)) {
				anim.SetBool ("enPausa", false);
				anim.SetBool ("personajeMuerto", false);
				confirmado=false;
				btnConfirmar.SetActive (false);
				GameObject esquela = GameObject.Find ("esquela(Clone)");
				Destroy (esquela);
				main.reiniciarJuego ();
			} else {
				btnConfirmar.SetActive (true);
			}
		} else {
			btnConfirmar.SetActive (true);
		}
	}

	public void confirmar(){
		confirmado = true;
		continuarJuego ();
	}

	IEnumerator activarBotonPausa(){
		bool activo=false;
		while(true){
			if(!activo){
				activo=true;
			}else{
				btnContinuar.GetComponent<Button>().interactable=true;
				break;
			}
			yield return new WaitForSeconds(3);
		}
	}
}
