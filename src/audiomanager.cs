using UnityEngine;

/// <summary>
/// Holds a collision AudioSource reference that is set in the Inspector.
/// </summary>
public class audiomanager : MonoBehaviour {

	public AudioSource carCollsion;

// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


}
