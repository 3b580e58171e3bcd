using UnityEngine;


/// <summary>
/// Tags a selectable item with a name set in the Inspector.
/// </summary>
public class scriptElementoSeleccion : MonoBehaviour {
	public string nombreElemento;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public string elemento(){
		return nombreElemento;
	}
}
