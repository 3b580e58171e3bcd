/*
 * Component with empty lifecycle methods, added to the shot template by scriptArma1 for arma3.
 */
using UnityEngine;

public class scriptMisilBuscador : MonoBehaviour
{

    Collider[] circulo;
    // Use this for initialization
    void Awake()
    {

    }

    void Start()
    {

    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }
}
