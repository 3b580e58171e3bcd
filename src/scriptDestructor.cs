using UnityEngine;

public class scriptDestructor : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Recycles anything that touches it by deactivating it, not destroying it, so pooled objects
	/// can be reused.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		other.gameObject.SetActive(false);
	}

	void OnCollisionEnter2D (Collision2D other){
		other.gameObject.SetActive(false);
	}
}
