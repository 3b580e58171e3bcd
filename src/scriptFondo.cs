/*
 * Steps the background animator through a level change in two-second stages after cambioNivel. It
 * first sets cambioNivel, then swaps it for llegaFondo, then clears llegaFondo and sends
 * nivelCambiado to main.
 */
using UnityEngine;
using System.Collections;

public class scriptFondo : MonoBehaviour {
	
	Animator anim;
	Animation animacion;
	GameObject main;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		main = GameObject.Find ("main");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void cambioNivel(){
		StartCoroutine("cambiarFondo");
	}
	
	IEnumerator cambiarFondo(){
		int x = 0;
		while (true) {
			if(x==0){
				// If the flag is already set, this stage waits and checks again every two seconds.
				if(!anim.GetBool("cambioNivel")){
					anim.SetBool("cambioNivel",true);
					x++;
				}
			}else if(x==1){
				anim.SetBool("cambioNivel",false);
				anim.SetBool("llegaFondo",true);
				x++;
			}else if(x==2){
				anim.SetBool("llegaFondo",false);
				main.SendMessage("nivelCambiado");
				break;
			}
			yield return new WaitForSeconds(2);
		}
	}
}
