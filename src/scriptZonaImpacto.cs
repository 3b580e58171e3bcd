using UnityEngine;

/// <summary>
/// Holds an unassigned mainEnemigo1 field and an empty Start.
/// </summary>
public class scriptZonaImpacto : MonoBehaviour
{
	mainEnemigo1 mainEnemigo;
	// Use this for initialization
	void Start ()
	{
	}

}
