using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Start and Update are both empty, so this component adds no behaviour.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {
    
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
}
