using UnityEngine;

/// <summary>
/// State of the confirm-purchase button: which locked object is being bought and at what price.
/// </summary>
public class scriptConfirmarMenu : MonoBehaviour {

	public string objetoComprar;
	public int precio;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Takes the lock object's name, later resolved by ScriptMenuCompras.comprar.
	/// </summary>
	public void setObjeto(string objeto)
	{
		objetoComprar = objeto;
	}	

	public void setPrecio(int precioCompra)
	{
		precio = precioCompra;
	}	

	public string getObjeto()
	{
		return objetoComprar;
	}
}
