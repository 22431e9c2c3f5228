/*
 * Moves the player car from touch input by setting its Rigidbody2D velocity, keeps it inside fixed
 * road bounds every frame, and on hitting an enemy car plays that car's sound, hides itself and
 * tells uimanager the game is over.
 */
using UnityEngine;

public class carcontroller : MonoBehaviour {

	public float carspeed;
	private Vector3 position;
	public uimanager ui;
	private bool currentPlatformAndroid ;
	private Rigidbody2D rb;

	void Awake()
	{
		// Cached here because every move method writes rb.velocity.
		rb = GetComponent<Rigidbody2D> ();

		currentPlatformAndroid = true; 

	}



	// Use this for initialization
	void Start () {
		position = transform.position;


	}

	// Update is called once per frame
	void Update () {

	

		if (currentPlatformAndroid) {

			TouchMove ();
		} else {
			position.x +=  Input.GetAxis("Horizontal") * carspeed * Time.deltaTime;
			position.y +=  Input.GetAxis("Vertical") * carspeed * Time.deltaTime;
			transform.position = position;
			transform.Rotate(new Vector3(0,0,0));
			if (Input.GetKeyDown(KeyCode.LeftArrow))
			{
				transform.Rotate(new Vector3(0,0,7));
			}
			if (Input.GetKeyUp(KeyCode.LeftArrow))
			{
				transform.Rotate(new Vector3(0,0,-7));
			}

			if (Input.GetKeyDown(KeyCode.RightArrow))
			{
				transform.Rotate(new Vector3(0,0,-7));
			}
			if (Input.GetKeyUp(KeyCode.RightArrow))
			{
				transform.Rotate(new Vector3(0,0,7));
			}
		}

		position = transform.position;
		// Clamps after any movement; for example an x of 2.5 becomes 2.2, holding the car within x
		// -2.2..2.2 and y -4.1..4.3.
		position.y = Mathf.Clamp (position.y, -4.1f, 4.3f);

		position.x = Mathf.Clamp (position.x, -2.2f, 2.2f);
		transform.position = position;
	}
	void AccelerometerMove()
	{
		float acceleration = Input.acceleration.x;
		// Tilt past 0.1 either way moves the car and tilt inside that band stops it; exactly -0.1
		// or 0.1 matches no branch, so velocity stays as it was.
		if (acceleration < -0.1f) {
			MoveLeft ();

		} else if (acceleration <= 0f && acceleration > -0.1f) {

			SetVelocityLeftZero ();

		} else if (acceleration > 0.1f) {

			MoveRight ();
		} else if (acceleration >= 0 && acceleration < 0.1f) {

			SetVelocityRightZero ();

		}

	}

	void TouchMove ()
	{

		if (Input.touchCount > 0) {

			Touch touch = Input.GetTouch (0);

			// Only the first touch counts; velocity set on Began lasts until an Ended touch on the
			// same side, and a touch exactly at middle does nothing.
			float middle = Screen.width / 2;
			if (touch.position.x < middle && touch.phase == TouchPhase.Began) {

				MoveLeft ();


			} else if (touch.position.x < middle && touch.phase == TouchPhase.Ended) {
			
				SetVelocityLeftZero ();

			} else if (touch.position.x > middle && touch.phase == TouchPhase.Began) {

				MoveRight ();
			}  else if (touch.position.x > middle && touch.phase == TouchPhase.Ended) {

				SetVelocityRightZero ();
			}
		}
	}

	public void MoveLeft(){

		rb.velocity = new Vector2 (-carspeed, 0);

	}
	public void MoveRight(){
		rb.velocity = new Vector2 (carspeed, 0);

	}

	public void SetVelocityLeftZero(){

		rb.velocity = Vector2.zero;
	}
	public void SetVelocityRightZero(){

		rb.velocity = Vector2.zero ;
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag == "enemy car") {
			
			// The sound comes from the enemy object, so it still plays after the player is
			// deactivated on the next line.
			col.gameObject.GetComponent<AudioSource> ().Play ();
			gameObject.SetActive (false);
			ui.gameOverActivated ();
		
		}
	
	
	}
		
}
