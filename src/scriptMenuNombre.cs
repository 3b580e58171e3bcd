/*
 * Slides the name menu in and out with animator triggers. mostrando makes repeated entrarMenu or
 * salirMenu calls do nothing, so each trigger fires once per open or close.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptMenuNombre : MonoBehaviour {
	Animator anim;
	bool mostrando;
	Text inputNombre;
	
	// Use this for initialization
	void Start () {
		mostrando = false;
		anim = GetComponent<Animator> ();
		inputNombre = GameObject.Find("inputNombreRobot").GetComponent<Text>();
	}

	public void entrarMenu(){
		if (!mostrando) {
			anim.SetTrigger ("entrarMenu");
			mostrando = true;
		}
	}

	public void salirMenu(){
		if (mostrando) {
			anim.SetTrigger ("salirMenu");
			mostrando = false;
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
