using UnityEngine;

/// <summary>
/// Return button that loads "mainMenu".
/// </summary>
public class scriptBotonVolver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void volver()
	{
		Application.LoadLevel ("mainMenu");
	}
}
