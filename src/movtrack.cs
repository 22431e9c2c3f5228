using UnityEngine;

public class movtrack : MonoBehaviour {

	public float speed ;
	private Vector2 offset;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The offset comes from total scaled time rather than a running sum, so the texture must
		// wrap.
		offset = new Vector2 (0, Time.time * speed);
		GetComponent<Renderer> ().material.mainTextureOffset = offset;
	}
}
