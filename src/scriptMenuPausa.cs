using UnityEngine;

/// <summary>
/// Pause menu buttons; they are hidden by scaling to zero so the objects stay findable by name.
/// </summary>
public class scriptMenuPausa : MonoBehaviour {
	
	GameObject btnSeguir;
	GameObject btnContinuar;
	// Use this for initialization
	void Start () 
	{
		btnSeguir = GameObject.Find ("btnSeguir");
		btnContinuar = GameObject.Find ("btnContinuar");

		//escondo los dos botones del menu
		btnSeguir.transform.localScale = new Vector3(0,0,0);
		btnContinuar.transform.localScale = new Vector3(0,0,0);
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	void activarSeguir()
	{
		btnSeguir.transform.localScale = new Vector3(1,1,1);
		btnContinuar.transform.localScale = new Vector3(0,0,0);
	}

	/// <summary>
	/// Shows "btnContinuar", clickable, and hides "btnSeguir".
	/// </summary>
	void activarContinuar()
	{
		btnSeguir.transform.localScale = new Vector3(0,0,0);
		btnContinuar.transform.localScale = new Vector3(1,1,1);
		btnContinuar.GetComponent<UnityEngine.UI.Button>().interactable = true;
		print ("activarContinuar");
	}
}
