/*
 * Every delayTimer seconds, spawns a random car prefab at a random x along the spawner's row, then
 * restarts the countdown.
 */
using UnityEngine;

public class carspawner : MonoBehaviour {
	private int no;
	public GameObject[] cars;
	private float timer;
	public float delayTimer = 0.5f;

	// Use this for initialization
	void Start () {
		timer = delayTimer;

	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (timer <= 0) {
			// The integer range excludes 4, so indices are 0 to 3.
			no = Random.Range (0, 4);
			Vector3 pos = new Vector3 (Random.Range (-2f, 1.7f), transform.position.y, transform.position.z);
			Instantiate (cars[no], pos, transform.rotation);
			timer = delayTimer;
		
		
		}


	}
}
