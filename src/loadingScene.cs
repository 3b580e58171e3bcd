using UnityEngine;

/// <summary>
/// Intermediate scene that starts loading the level saved in datos as soon as it opens.
/// </summary>
public class loadingScene : MonoBehaviour {

	datos datos;


	// Use this for initialization
	void Start () 
	{
		datos = GameObject.Find ("datos").GetComponent<datos> ();
		empezarJuego ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void empezarJuego()
	{
		// The stored level name must be a scene in the build.
		Application.LoadLevelAsync (datos.getNivel());
		
	}

}
