using UnityEngine;

public class scriptEscudoPlayer : MonoBehaviour {
	GameObject player;
	/// <summary>
	/// Shield health. A white mine hit removes 1, so three hits break it.
	/// </summary>
	float fuerzaEscudo=3;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void golpeado(float fuerzaGolpe){
		fuerzaEscudo-=fuerzaGolpe;
		// Tells the player before being destroyed.
		if (fuerzaEscudo <= 0) {
			player.SendMessage("desactivarEscudo");
			Destroy(this.gameObject);
			Destroy(this);
		}
	}

	public float getFuerzaEscudo(){
		return fuerzaEscudo;
	}
}
