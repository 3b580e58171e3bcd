using UnityEngine;

/// <summary>
/// Holds the datos reference for the podium scene; the view switching is done in scriptMenuPodium.
/// </summary>
public class gestionPodium : MonoBehaviour {

	GameObject btnToday;
	GameObject btnWeek;
	GameObject btnEver;

	datos datos;

	int vista;
	// Use this for initialization
	void Start ()
	{
		datos=GameObject.Find("datos").GetComponent<datos>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

}
