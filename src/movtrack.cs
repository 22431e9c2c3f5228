using UnityEngine;

public class movtrack : MonoBehaviour {

	public float speed ;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The offset comes from total scaled time rather than a running sum, so the texture must
		// wrap.
		GetComponent<Renderer> ().material.mainTextureOffset = new Vector2 (0, Time.time * speed);
	}
}
