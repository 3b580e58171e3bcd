/*
 * Builds the ground from pooled segments. Start clones the tagged start, middle and end templates
 * into pools of 40, 400 and 40 inactive copies. crearSuelos later switches on one idle copy of the
 * kind its arguments select, at the given position. The pools do not grow after Start, so those
 * counts cap how many of each can be shown at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class crearSuelo : MonoBehaviour {
	private GameObject camara;
	private GameObject[] inicioSuelo;
	private GameObject[] finSuelo;
	private GameObject[] suelo;
	private List<GameObject> listInicioSuelo;
	private List<GameObject> listFinSuelo;
	private List<GameObject> listSuelo;
	
	// Use this for initialization
	void Start () {
		camara=GameObject.Find("Main Camera");
		listInicioSuelo=new List<GameObject>();
		listFinSuelo=new List<GameObject>();
		listSuelo=new List<GameObject>();
		inicioSuelo=GameObject.FindGameObjectsWithTag("iniSuelo");
		finSuelo=GameObject.FindGameObjectsWithTag("finSuelo");
		suelo=GameObject.FindGameObjectsWithTag("suelo");
		generarSuelos();
	}
	private void generarSuelos(){
		GameObject sue;
		if(inicioSuelo.Length>0){
			for(int i=0;i<40;i++){
				// Integer Random.Range never returns Length, so each slot gets any one of the
				// available templates.
				sue=Instantiate(inicioSuelo[UnityEngine.Random.Range(0,inicioSuelo.Length)],new Vector3(0,700,0),Quaternion.identity) as GameObject;
				sue.SetActive(false);
				listInicioSuelo.Add(sue);
			}
		}
		
		if(finSuelo.Length>0){
			for(int i=0;i<40;i++){
				sue=Instantiate(finSuelo[UnityEngine.Random.Range(0,finSuelo.Length)],new Vector3(0,700,0),Quaternion.identity) as GameObject;
				sue.SetActive(false);
				listFinSuelo.Add(sue);
			}
		}
		
		if(suelo.Length>0){
			for(int i=0;i<400;i++){
				sue=Instantiate(suelo[UnityEngine.Random.Range(0,suelo.Length)],new Vector3(0,700,0),Quaternion.identity) as GameObject;
				sue.SetActive(false);
				listSuelo.Add(sue);
			}
		}
		
	}
	/// <summary>
	/// iteracion 0 asks for a start segment when start templates exist; otherwise longitud above 0
	/// means a middle segment and exactly 0 an end segment. Each reuse resets scale to 1 and z to
	/// 0.
	/// </summary>
	public void crearSuelos(float posicion, float altura, int longitud, int iteracion){

		if(iteracion==0&&inicioSuelo.Length>0){
			for(int i=0;i<listInicioSuelo.Count;i++){
				if(!listInicioSuelo[i].activeInHierarchy){
					listInicioSuelo[i].transform.position=new Vector3(posicion,altura,0f);
					listInicioSuelo[i].transform.localScale=new Vector3(1,1,1);
					listInicioSuelo[i].SetActive(true);
					break;
				}
			}
		}
		else if(suelo.Length>0&&longitud>0){
			for(int i=0;i<listSuelo.Count;i++){
				if(!listSuelo[i].activeInHierarchy){
					listSuelo[i].transform.position=new Vector3(posicion,altura,0f);
					listSuelo[i].transform.localScale=new Vector3(1,1,1);
					listSuelo[i].SetActive(true);
					break;
				}
			}
		}
		else if(finSuelo.Length>0&&longitud==0){
			// If every clone of the chosen kind is active, the call places nothing.
			for(int i=0;i<listFinSuelo.Count;i++){
				if(!listFinSuelo[i].activeInHierarchy){
					listFinSuelo[i].transform.position=new Vector3(posicion,altura,0f);
					listFinSuelo[i].transform.localScale=new Vector3(1,1,1);
					listFinSuelo[i].SetActive(true);
					break;
				}
			}
		}
	}
}
