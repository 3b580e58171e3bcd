/*
 * Runs one game session: it loads the chosen robot's scene, keeps pools of explosion effects,
 * pushes the player forward, shows coins and distance, and handles pause, death and purchases.
 * Awake collects scene objects, Start fills the pools, and arrancamos starts the coroutines that
 * drive the player and refresh the distance, so the player is first looked up there. Other scripts
 * call its public methods for sounds and effects. On death, salvarDatos stores the run and hands
 * it to gestionRecords before time is frozen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class main : MonoBehaviour {
	private datos datos;
	private scriptPlayer player;
	private GameObject sMonedas;
	private scriptIman iman;
	private GameObject vida;
	private GameObject camara;
	public bool imanActivo;
	private int puntos;
	private Text marcadar;
	private Text distancia;
	private GameObject[] objetosFondo;
	private float scalaTiempo;
	private int distanciaRecorrida;
	private GameObject menuPausa;
	public int vidasMaximas=4;
	public int vidasInicio=3;
	public string robot;
	private scriptMusicaJuego sonidos;
	private GameObject[] monedas;
	private GameObject esquela;
	private GameObject vortice;
	private GameObject fondo;
	private GameObject explosion;
	private GameObject explosionHumo;
	private GameObject explosionMoneda;
	private List<GameObject> explosionMonedas;
	private List<GameObject> explosiones;
	private List<GameObject> explosionesHumo;
	private GameObject menuReinicio;
	public bool muerto;
	private int dis;
	private bool arrancar;
	private GameObject scriptTerreno;
	private control control;
	private GameObject noCoins;
	private gestionRecords gestionRecords;
	
	void Awake(){
		datos=GameObject.Find("datos").GetComponent<datos>();
		robot=datos.getRobot();
		// The robot's own scene is added to the current one rather than replacing it.
		Application.LoadLevelAdditive("scene"+robot);
		explosionMonedas=new List<GameObject>();
		explosionesHumo=new List<GameObject>();
		explosiones=new List<GameObject>();
		menuReinicio=GameObject.Find("menuReinicio");
		explosionMoneda=GameObject.Find("explosionMonedas");
		sonidos=GameObject.Find("sonidosJuego").GetComponent<scriptMusicaJuego>();
		explosion=GameObject.Find("explosionRobot");
		explosionHumo=GameObject.Find("explosionMinaHumo");
		sMonedas=GameObject.Find("moneda");
		control=GameObject.Find("main").GetComponent<control>();
		iman=GameObject.Find("iman").GetComponent<scriptIman>();
		marcadar=GameObject.Find("marcador").GetComponent<Text>();
		distancia=GameObject.Find("distancia").GetComponent<Text>();
		objetosFondo=GameObject.FindGameObjectsWithTag("objetosFondo");
		// This looks up the same object as menuReinicio; pausarJuego shows the menu through one
		// field and hides it through the other.
		menuPausa=GameObject.Find("menuReinicio");
		vida=GameObject.Find("vida");
		camara=GameObject.Find("Main Camera");
		marcadar.text="X 0";
		esquela=GameObject.Find("esquela");
		scriptTerreno=GameObject.Find("generarTerrenos");
		noCoins=GameObject.Find("noCoins");
		// Hidden until comprar finds too few coins.
		noCoins.SetActive(false);
		gestionRecords=GameObject.Find("gestionRecords").GetComponent<gestionRecords>();
	}
	
	void Start () {
		cargarExplosionesMonedas();
		cargarExplosiones();
		cargarExplosionesHumo();
		explosion=GameObject.Find("explosionRobot");
		fondo=GameObject.Find("fondo");
		Time.timeScale=1;
		muerto=false;
		sonidos.iniciarMusicaJuego();
	}
	private void arrancamos(){
		player=GameObject.FindGameObjectWithTag("Player").GetComponent<scriptPlayer>();
		arrancar=true;
		StartCoroutine("acelerarPlayer");
		scriptTerreno.SendMessage("arrancamos");
		StartCoroutine("mostrarDistancia");
		camara.GetComponent<scriptCamara>().arrancamos();
	}
	
	private void cargarExplosionesMonedas(){
		GameObject exp;
		for(int i=0;i<20;i++){
			exp=Instantiate(explosionMoneda,new Vector3(0f,700,0),Quaternion.identity) as GameObject;
			exp.SetActive(false);
			explosionMonedas.Add(exp);
		}
	}
	private void cargarExplosiones(){
		GameObject exp;
		for(int i=0;i<20;i++){
			exp=Instantiate(explosion,new Vector3(0f,700,0),Quaternion.identity) as GameObject;
			exp.SetActive(false);
			explosiones.Add(exp);
		}
	}
	private void cargarExplosionesHumo(){
		GameObject exp;
		for(int i=0;i<20;i++){
			exp=Instantiate(explosionHumo,new Vector3(0f,700,0),Quaternion.identity) as GameObject;
			exp.SetActive(false);
			explosionesHumo.Add(exp);
		}
	}
	
	/// <summary>
	/// Each of the three show methods reuses the first idle clone from its pool of 20; if all are
	/// active, the effect is skipped.
	/// </summary>
	public void mostrarExplosionMoneda(Vector3 pos){
		for(int i=0;i<explosionMonedas.Count;i++){
			if(!explosionMonedas[i].activeInHierarchy){
				explosionMonedas[i].transform.position=pos;
				explosionMonedas[i].SetActive(true);
				break;
			}
		}
	}
	public void mostrarExplosion(Vector3 pos){
		for(int i=0;i<explosiones.Count;i++){
			if(!explosiones[i].activeInHierarchy){
				explosiones[i].transform.position=pos;
				explosiones[i].SetActive(true);
				break;
			}
		}
	}
	public void mostrarExplosionHumo(Vector3 pos){
		for(int i=0;i<explosionesHumo.Count;i++){
			if(!explosionesHumo[i].activeInHierarchy){
				explosionesHumo[i].transform.position=pos;
				explosionesHumo[i].SetActive(true);
				break;
			}
		}
	}
	
	public void cambioNivel(){
		fondo.SendMessage("cambioNivel");
	}
	private void nivelCambiado(){
	}
	
	void Update () {
	}
	
	
	public void sonidoVidas(){
		sonidos.sonidoCogerVida();
	}
	public void sonidoMoneda(){
		sonidos.sonidoCogerMoneda();
	}
	public void sonidoGO(){
		sonidos.sonidoGO();
	}
	public void sonidoDolor(){
		sonidos.sonidoDolor();
	}
	public void sonidoSaltar(){
		sonidos.sonidoSalto();
	}
	public void alarmaDron(){
		sonidos.sonidoAlarmaDron();
	}
	public void sonidoTocarSuelo(){
		sonidos.sonidoTocarSuelo();
	}
	public void sonidoExplosionRobot(){
		sonidos.sonidoExplosionRobot();
	}
	public void sonidoMinaRoja(){
		sonidos.sonidoMinaRoja();
	}
	
	
	public void reiniciarJuego(){
		muerto=false;
		player.reinicio();
		player.dobleSalto=false;
		sonidos.iniciarMusicaJuego();
		control.arrancamos();
	}
	/// <summary>
	/// Works as a toggle: a running game saves its time scale and stops at 0, and a stopped one
	/// gets the saved scale back and its menu shrunk to zero size.
	/// </summary>
	public void pausarJuego(){
		if(Time.timeScale!=0){
			menuReinicio.SendMessage("mostrarSeguir");
			scalaTiempo=Time.timeScale;
			Time.timeScale=0;
		}else{
			Time.timeScale=scalaTiempo;
			menuPausa.transform.localScale=new Vector3(0f,0f,0f);
		}
	}
	
	/// <summary>
	/// Lays out vidasMaximas - 1 extra life icons to the left of the vida icon, 1.9 apart and
	/// parented to the camera so they move with it. With 4 and 3, the icons land at -1.9, -3.8 and
	/// -5.7 from it; the first two sit at z 0 and the third is pushed to z -1000.
	/// </summary>
	public void cargarVidas(){
		float posX=GameObject.Find("vida").GetComponent<Transform>().position.x;
		float posY=GameObject.Find("vida").GetComponent<Transform>().position.y;
		GameObject vi;
		for(int i=0;i<vidasMaximas-1;i++){
			posX-=1.9f;
			if(i<vidasInicio-1){
				vi=Instantiate(vida,new Vector3(posX,posY,0),Quaternion.identity) as GameObject;
			}else{
				vi=Instantiate(vida,new Vector3(posX,posY,-1000),Quaternion.identity) as GameObject;
			}		
			vi.transform.parent=camara.transform;
		}
	}
	
	private void sumarPuntos(int puntosSumar){
		puntos=puntos+puntosSumar;
		marcadar.text="X " +puntos;
	}
	
	public int verDistancia(){
		return dis;
	}
	
	/// <summary>
	/// Sends an empuje of 5 about every 0.01 s of scaled time. While muerto is set, no push is sent
	/// but the loop keeps waiting, so pushing resumes once reiniciarJuego clears it.
	/// </summary>
	IEnumerator acelerarPlayer(){
		while(arrancar){
			if(!muerto){
				player.SendMessage("empuje",5f);
			}
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	private void inicializaIman(){
		monedas=GameObject.FindGameObjectsWithTag("moneda");
		for(int i=0;i<monedas.Length;i++){
			monedas[i].SendMessage("activarIman");
		}
	}
	
	IEnumerator mostrarDistancia(){
		while(true){
			// Rounds first, then divides as integers: x 41.6 rounds to 42, giving a score of 10.
			dis=Mathf.RoundToInt(player.transform.position.x)/4;
			distancia.text="SCORE :"+dis;
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	private void personajeMuerto(Transform posicion){
		salvarDatos();
		muerto=true;
		ponerEsquela(posicion);
		sonidos.pararMusicaJuego();
		sonidos.sonidoMuerte();
		menuReinicio.SendMessage("mostrarContinuar");
	}
	private void ponerEsquela(Transform posicion){
		Vector3 posicionE = new Vector3(posicion.position.x, 0f, -9f);
		GameObject esq=Instantiate(esquela,posicionE,Quaternion.identity) as GameObject;
		esq.transform.parent=camara.transform;
		StartCoroutine("desplegarEsquela");
	}
	/// <summary>
	/// The first pass only sets the flag and waits 1.2 s of scaled time; the second pass sets the
	/// time scale to 0 and ends.
	/// </summary>
	IEnumerator desplegarEsquela(){
		bool desplegado=false;
		while(true){
			if(!desplegado){
				desplegado=true;
			}else{
				Time.timeScale=0;
				break;
			}
			yield return new WaitForSeconds(1.2f);
		}
	}
	
	
	/// <summary>
	/// The sent flag is cleared before the upload, so the score counts as pending until
	/// subirPuntuacion reports success.
	/// </summary>
	private void salvarDatos(){
		datos.setPuntuacion(dis);
		datos.setMonedas(puntos);
		datos.setEnviados(0);
		gestionRecords.subirPuntuacionMaxima(datos.getId(),dis,datos.getNombre());
	}
	
	/// <summary>
	/// A price equal to the coin count is allowed; a failed purchase shows the noCoins notice and
	/// changes nothing.
	/// </summary>
	public bool comprar(int precio){
		if(precio<=datos.getMonedas()){
			// setMonedas adds the amount it is given, so the price is passed negated.
			datos.setMonedas(-precio);
			return true;
		}else{
			noCoins.SetActive(true);
			return false;
		}
	}
}
