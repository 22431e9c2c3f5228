using UnityEngine;

public class enemycarmov : MonoBehaviour {

	public float speed = 7f;
// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Translate uses local space, so the prefab's rotation sets the direction.
		transform.Translate(new Vector3(1,0,0)*speed*Time.deltaTime);
	}
}
