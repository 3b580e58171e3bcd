/*
 * Runs the records screen. Start asks gestionRecords for the podium of the saved view (1 today, 2
 * week, 3 ever) and shows the saved score. gestionBotones styles the three view buttons and
 * rebuilds the podium when the view changes. Each click handler remembers the current view, saves
 * the new one and then calls gestionBotones.
 */
using UnityEngine;

using UnityEngine.UI;

public class scriptMenuPodium : MonoBehaviour {

	gestionRecords records;//gestiona todo lo relativo a los records
	Text textoDistancia; // texto de distancia instanciado en ventana podium
	datos datos; //datos guardados del juego ( preferencias y decisiones del jugador )

	//botones de records:
	GameObject btnToday;
	GameObject btnWeek;
	GameObject btnEver;

	GameObject[] lineasPodium; //para borrarlas desde aqui...
	
	int vista;//la vista que tenemos en cada momento
	int vistaAnterior;//la vista anterior que tuvimos

	gestionPodium podium;

	// Use this for initialization
	void Start () 
	{
		datos = GameObject.Find ("datos").GetComponent<datos> ();
		records = GameObject.Find ("gestionRecords").GetComponent<gestionRecords> ();

		vista = datos.getVistaRecords ();
		records.getPodium (vista);


		textoDistancia = GameObject.Find ("textoDistancia").GetComponent<Text>();
		textoDistancia.text = ""+datos.getPuntuacion ();

		vista = datos.getVistaRecords ();

		btnToday = GameObject.Find ("btnToday");
		btnWeek = GameObject.Find ("btnWeek");
		btnEver = GameObject.Find ("btnEver");




		gestionBotones ();


	}




	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void gestionBotones ()
	{
		vista = datos.getVistaRecords ();
		
		if (vista == 1) 
		{
			// The selected view's button text is orange at size 40; the other buttons are black at
			// size 35.
			Color32 colorSeleccionado = new Color32 (255, 111, 000, 255);
			btnToday.GetComponentInChildren<Text>().fontSize=40;
			btnToday.GetComponentInChildren<Text> ().color=colorSeleccionado;
			
			
		} else 
		{
			Color32 colorSeleccionado = new Color32 (000, 000, 000, 255);
			btnToday.GetComponentInChildren<Text>().fontSize=35;
			btnToday.GetComponentInChildren<Text> ().color=colorSeleccionado;
		}
		
		if (vista == 2) 
		{
			Color32 colorSeleccionado = new Color32 (255, 111, 000, 255);
			btnWeek.GetComponentInChildren<Text>().fontSize=40;
			btnWeek.GetComponentInChildren<Text> ().color=colorSeleccionado;
		
			
		} else 
		{
			Color32 colorSeleccionado = new Color32 (000, 000, 000, 255);
			btnWeek.GetComponentInChildren<Text>().fontSize=35;
			btnWeek.GetComponentInChildren<Text> ().color=colorSeleccionado;
		}
		
		if (vista == 3) 
		{
			Color32 colorSeleccionado = new Color32 (255, 111, 000, 255);
			btnEver.GetComponentInChildren<Text>().fontSize=40;
			btnEver.GetComponentInChildren<Text> ().color=colorSeleccionado;
		
			
		} else 
		{
			Color32 colorSeleccionado = new Color32 (000, 000, 000, 255);
			btnEver.GetComponentInChildren<Text>().fontSize=35;
			btnEver.GetComponentInChildren<Text> ().color=colorSeleccionado;
		}

		// On the first call vistaAnterior is still 0, so any view from 1 to 3 clears the lines and
		// requests the podium again after Start's own request.
		if (vista != vistaAnterior) 
				{
						borrarLineas ();
						records.getPodium (vista);
			
				}


	}

	/// <summary>
	/// Destroys every object tagged lineasPodium; Destroy takes effect at the end of the frame.
	/// </summary>
	public void borrarLineas()
	{
		int li = 0;
		lineasPodium = GameObject.FindGameObjectsWithTag ("lineasPodium");
		if (lineasPodium.Length > 0) 
		{
			for(li=0; li<lineasPodium.Length; li++)
			{
				Destroy(lineasPodium[li]);
			}
		}
	}

	public void clickBtnEver()
	{ 
		// Re-clicking the current view leaves vista equal to vistaAnterior, so nothing is rebuilt.
		// Going from week (2) to ever (3) clears the lines and rebuilds them.
		vistaAnterior=vista;
		datos.setVistaRecords(3);
		gestionBotones ();

	}
	public void clickBtnWeek()
	{ 
		vistaAnterior=vista;
		datos.setVistaRecords(2);
		gestionBotones ();

	}
	public void clickBtnToday()
	{
		vistaAnterior=vista;
		datos.setVistaRecords(1);
		gestionBotones ();
	
	}

}
