/*
 * Puts the stored robot name in the name field at start. A submitted new name is saved in datos
 * and in the records under the player's id, and then the podium is redrawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptEditarNombre : MonoBehaviour {
	datos datos;
	string nombre;
	GameObject inputNom;
	InputField inputNombre;
	gestionRecords gestionRecords;
	scriptMenuPodium menuPodium;

	// Use this for initialization
	void Start () {
		menuPodium = GameObject.Find ("main").GetComponent<scriptMenuPodium> ();
		datos = GameObject.Find ("datos").GetComponent<datos> ();
		inputNom = GameObject.Find ("inputNombreRobot");
		inputNombre = inputNom.GetComponent<InputField> ();
		inputNombre.text = datos.getNombre ();
		gestionRecords = GameObject.Find ("gestionRecords").GetComponent<gestionRecords> ();
	}

	public void nuevoNombreRobot(string nuevoNombre){
		// An empty submission saves nothing and puts the stored name back in the field.
		if (nuevoNombre != string.Empty) {
			datos.setNombre(nuevoNombre);
			gestionRecords.setNombre(datos.getId(),nuevoNombre);
			menuPodium.borrarLineas();
			gestionRecords.getPodium(datos.getVistaRecords());
		} else {
			inputNombre.text=datos.getNombre();
		}
	}
}
