using UnityEngine;

public class scriptIman : MonoBehaviour {
	GameObject main;
	// Use this for initialization
	void Awake () {
		main = GameObject.Find ("main");
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Magnet pickup. main starts the magnet and the pickup deactivates.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			this.main.SendMessage("inicializaIman");
			this.gameObject.SetActive(false);
		}
	}
}
