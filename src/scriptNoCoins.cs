using UnityEngine;

/// <summary>
/// Panel that hides itself through desactivar, for example from a button or animation event.
/// </summary>
public class scriptNoCoins : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void desactivar(){
		this.gameObject.SetActive (false);
	}
}
