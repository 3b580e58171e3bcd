/*
 * Sends scores and the player's name to a remote records service and draws the returned
 * leaderboard as text in the scene. Each public entry point stores its arguments in fields and
 * starts a coroutine that posts them as a form. The flags on datos record whether each upload went
 * through, and Start retries any upload still marked as pending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

public class gestionRecords : MonoBehaviour {
	private WWW web;
	private WWWForm records;
	private string id;
	private string nombre;
	private int puntuacion;
	private datos datos;
	private int vista;
	private GameObject nombrePodium;
	// Use this for initialization
	void Start () {
		datos = GameObject.Find("datos").GetComponent<datos>();
		// A zero flag means the last score or name never reached the server, so it is sent again
		// each time this component starts.
		if(datos.getEnviados()==0){
			subirPuntuacionMaxima(datos.getId(),datos.getUltima(),datos.getNombre());
		}
		if(datos.getNombreEnviado()==0){
			StartCoroutine("cambiarNombre");
		}
		
	}
	
	public void subirPuntuacionMaxima(string idP, int punt, string nom){
		id=idP;
		puntuacion=punt;
		nombre=nom;
		StartCoroutine("subirPuntuacion");
	}
	
	public void getPodium(int ver){
		vista=ver;
		StartCoroutine("podium");
	}
	
	public void setNombre(string idP, string nuevoNombre){
		nombre=nuevoNombre;
		id=idP;
		StartCoroutine("cambiarNombre");
	}
	
	/// <summary>
	/// The fields are read before the first yield, so they hold what the caller just passed. On
	/// failure the score is stored as the last one and the flag stays 0 for Start to retry.
	/// </summary>
	IEnumerator subirPuntuacion(){
		records=new WWWForm();
		records.AddField("id",id);
		records.AddField("puntuacion",puntuacion);
		records.AddField("nombre",nombre);
		WWW web=new WWW("http://www.records-server.example/records.php",records);
		yield return web;
		if(!String.IsNullOrEmpty(web.error)){
			print("Error downloading: "+web.error);
			datos.setEnviados(0);
			datos.setUltima(puntuacion);
		}else{
			datos.setEnviados(1);
		}
	}
	IEnumerator cambiarNombre(){
		id=datos.getId();
		nombre=datos.getNombre();
		records=new WWWForm();
		records.AddField("id",id);
		records.AddField("nombre",nombre);
		WWW web=new WWW("http://www.records-server.example/nombre.php",records);
		yield return web;
		if(!String.IsNullOrEmpty(web.error)){
			print("Error downloading: "+web.error);
			datos.setNombreEnviado(0);
		}else{
			datos.setNombreEnviado(1);
		}
	}
	
	IEnumerator podium(){
		records=new WWWForm();
		records.AddField("vista",vista);

		WWW web=new WWW("http://www.records-server.example/podium.php",records);
		yield return web;
		if(!String.IsNullOrEmpty(web.error)){
			print("Error downloading: "+web.error);
		}else{
			mostrarPodium(web.text);
		}
	}
	
	/// <summary>
	/// The reply is a comma-separated run of triples: id, name and score. For "a,Ana,50,b,Bo,40,"
	/// the loop reads rows at indexes 0 and 3 and stops at 6, the empty tail. Each row becomes
	/// three TextMesh clones at x 53, 55.5 and 64.5, starting at height 8 and dropping 1.4 per row.
	/// </summary>
	private void mostrarPodium(string cadena){
		if(!this.datos.mostradoTapToChange){
			this.datos.mostradoTapToChange=true;
			GameObject.Find("labelTapToChange").GetComponent<Animator>().SetBool("primeraVez",true);
		}
		// This local array hides the datos field, which is why the field is reached through this.
		string[] datos;
		
		FontStyle estilo;
		float altura=8f;
		Color32 color;
		Font fuenteTexto = (Font)Resources.Load("fonts/Dekar");
		nombrePodium=GameObject.Find("lineaPodium");
		datos=cadena.Split(new string[] {","},StringSplitOptions.None);
		string identificador;
		int posicion=1;
		float aumento=1.4f;
		for(int i=0;i<datos.Length-1;i++){
			identificador=datos[i];
			// i moves to the name here and past the score at the end, so the loop's own step lands
			// it on the next id.
			i++;
			// The row whose id matches the local player is drawn orange and bold.
			if(identificador==this.datos.getId()){
				color=new Color32(255,80,0,255);
				estilo=FontStyle.Bold;
			}else{
				color=new Color32(0,0,0,255);
				estilo=FontStyle.Normal;
			}
			GameObject go=Instantiate(nombrePodium, new Vector3(53,altura,0), Quaternion.identity)as GameObject;
			go.AddComponent<TextMesh>().text=""+posicion;
			go.GetComponent<TextMesh>().color=color;
			go.GetComponent<TextMesh>().characterSize=0.5f;
			go.GetComponent<TextMesh>().font=fuenteTexto;
			go.GetComponent<TextMesh>().fontStyle=estilo;
			go.GetComponent<Renderer>().sharedMaterial = fuenteTexto.material;
			go.tag="lineasPodium";
			go=Instantiate(nombrePodium,new Vector3(55.5f,altura,0),Quaternion.identity)as GameObject;
			go.AddComponent<TextMesh>().text=datos[i];
			go.GetComponent<TextMesh>().color=color;
			go.GetComponent<TextMesh>().characterSize=0.5f;
			go.GetComponent<TextMesh>().font=fuenteTexto;
			go.GetComponent<TextMesh>().fontStyle=estilo;
			go.GetComponent<Renderer>().sharedMaterial = fuenteTexto.material;
			go.tag="lineasPodium";
			go=Instantiate(nombrePodium,new Vector3(64.5f,altura,0),Quaternion.identity)as GameObject;
			go.AddComponent<TextMesh>().text=datos[i+1];
			go.GetComponent<TextMesh>().color=color;
			go.GetComponent<TextMesh>().characterSize=0.5f;
			go.GetComponent<TextMesh>().font=fuenteTexto;
			go.GetComponent<TextMesh>().fontStyle=estilo;
			go.GetComponent<Renderer>().sharedMaterial = fuenteTexto.material;
			go.tag="lineasPodium";
			i++;
			posicion++;
			altura-=aumento;
			
		}
		
	}
	
}
