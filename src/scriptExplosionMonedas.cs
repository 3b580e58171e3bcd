using UnityEngine;
using System.Collections;

public class scriptExplosionMonedas : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("apagar");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The coroutine runs again on every activation, so pooled effects turn themselves off too.
	/// </summary>
	void OnEnable(){
		StartCoroutine ("apagar");
		GetComponent<ParticleSystem> ().Play ();
	}

	/// <summary>
	/// The first pass skips; the object is deactivated 0.3 s after it is enabled.
	/// </summary>
	IEnumerator apagar(){
		bool apagar = false;
		while (true) {
			if(apagar){
				this.gameObject.SetActive(false);
			}else{
				apagar=true;
			}
			yield return new WaitForSeconds(0.3f);
		}
	}
}
