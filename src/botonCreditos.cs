/*
 * Loads the credits scene when cargarCreditos is invoked.
 */
using UnityEngine;

public class botonCreditos : MonoBehaviour {

	public void cargarCreditos()
	{	
		Application.LoadLevel("credits");
	}
}
