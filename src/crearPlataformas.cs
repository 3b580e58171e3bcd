/*
 * Keeps three pools of platform pieces (start, middle and end) and places them on request. Start
 * finds the tagged template objects and fills the pools once. crearPlataforma then switches on the
 * first idle piece of the kind its arguments select, so it depends on Start having run first.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class crearPlataformas : MonoBehaviour {
	private GameObject camara;
	private GameObject[] inicioPlataforma;
	private GameObject[] finPlataforma;
	private GameObject[] plataforma;
	private List<GameObject> listInicioPlataforma;
	private List<GameObject> listFinPlataforma;
	private List<GameObject> listPlataforma;
	
	// Use this for initialization
	void Start () {
		camara=GameObject.Find("Main Camera");
		listInicioPlataforma=new List<GameObject>();
		listFinPlataforma=new List<GameObject>();
		listPlataforma=new List<GameObject>();
		inicioPlataforma=GameObject.FindGameObjectsWithTag("iniPlataforma");
		finPlataforma=GameObject.FindGameObjectsWithTag("finPlataforma");
		plataforma=GameObject.FindGameObjectsWithTag("plataforma");
		generarPlataformas();
	}
	/// <summary>
	/// Each slot clones one template picked at random, and integer Random.Range excludes its upper
	/// bound, so the variant a slot shows stays fixed for the game. Clones wait inactive at height
	/// 700, and a pool stays empty if no object has its tag.
	/// </summary>
	private void generarPlataformas(){
		GameObject pro;
		if(inicioPlataforma.Length>0){
			for(int i=0;i<20;i++){
				pro=Instantiate(inicioPlataforma[UnityEngine.Random.Range(0,inicioPlataforma.Length)],new Vector3(0f,700,0),Quaternion.identity) as GameObject;
				pro.SetActive(false);
				listInicioPlataforma.Add(pro);
			}
		}
		
		if(finPlataforma.Length>0){
			for(int i=0;i<20;i++){
				pro=Instantiate(finPlataforma[UnityEngine.Random.Range(0,finPlataforma.Length)],new Vector3(0f,700,0),Quaternion.identity) as GameObject;
				pro.SetActive(false);
				listFinPlataforma.Add(pro);
			}
		}
		
		if(plataforma.Length>0){
			for(int i=0;i<150;i++){
				pro=Instantiate(plataforma[UnityEngine.Random.Range(0,plataforma.Length)],new Vector3(0f,700,0),Quaternion.identity) as GameObject;
				pro.SetActive(false);
				listPlataforma.Add(pro);
			}
		}
		
	}
	/// <summary>
	/// iteracion 0 asks for a start piece; otherwise longitud above 0 gives a middle piece and
	/// exactly 0 gives an end piece. With no start templates, iteracion 0 falls through to the
	/// middle or end rule, and a negative longitud then places nothing.
	/// </summary>
	public void crearPlataforma(float posicion, float altura, int longitud, int iteracion){

		if(iteracion==0&&inicioPlataforma.Length>0){
			// Only an inactive clone is reused, with its scale reset to 1; when all 20 are in use
			// the request places nothing.
			for(int i=0;i<listInicioPlataforma.Count;i++){
				if(!listInicioPlataforma[i].activeInHierarchy){
					listInicioPlataforma[i].transform.position=new Vector3(posicion,altura,0f);
					listInicioPlataforma[i].transform.localScale=new Vector3(1,1,1);
					listInicioPlataforma[i].SetActive(true);
					break;
				}
			}
		}
		else if(plataforma.Length>0&&longitud>0){
			for(int i=0;i<listPlataforma.Count;i++){
				if(!listPlataforma[i].activeInHierarchy){
					listPlataforma[i].transform.position=new Vector3(posicion,altura,0f);
					listPlataforma[i].transform.localScale=new Vector3(1,1,1);
					listPlataforma[i].SetActive(true);
					break;
				}
			}
		}
		else if(finPlataforma.Length>0&&longitud==0){
			for(int i=0;i<listFinPlataforma.Count;i++){
				if(!listFinPlataforma[i].activeInHierarchy){
					listFinPlataforma[i].transform.position=new Vector3(posicion,altura,0f);
					listFinPlataforma[i].transform.localScale=new Vector3(1,1,1);
					listFinPlataforma[i].SetActive(true);
					break;
				}
			}
		}
	}
}
