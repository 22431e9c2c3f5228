using UnityEngine;

public class enemydestroyer : MonoBehaviour {
// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Oncoming cars that reach this collider are removed from the scene.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{
		
		if (col.gameObject.tag == "enemy car") {
			Destroy (col.gameObject);
		}

	}


}
