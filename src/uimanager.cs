/*
 * Tracks the score, shows the end buttons when carcontroller reports a crash, and handles scene
 * loading, quitting and pause toggling.
 */
using UnityEngine;
using UnityEngine.UI;
public class uimanager : MonoBehaviour {
	public Text score;

	public GameObject car;
	public Button[] buttons;

	private bool gameOver;

	private int scoreval;
	// Use this for initialization
	void Start () {
		scoreval = 0;
		gameOver = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKey("escape"))
			Application.Quit();

	
			ScoreUpdate ();

	
	}
	void ScoreUpdate()
	{
		if (!gameOver && Time.timeScale > 0) {
			// Adds 10 per rendered frame, not per second, and stops once gameOver is set or time
			// is frozen.
			scoreval += 10;
			score.text = scoreval.ToString ();
		}
	}

	public void gameOverActivated()
	{
		gameOver = true;
		foreach (Button btn in buttons) {
			btn.gameObject.SetActive (true);
		}
	}
	public void play()
	{
		Application.LoadLevel ("level1");
	}
	public void menu()
	{
		Application.LoadLevel ("menuscene");
	}
	public void exit()
	{
		Application.Quit ();
	}

	public void rePlay()
	{
		Application.LoadLevel (Application.loadedLevel);
	}

	public void pause()
	{
		// Exact comparisons toggle only between 1 and 0; any other time scale leaves the pause
		// button without effect.
		if (Time.timeScale == 1.0f) {
			car.GetComponent<AudioSource> ().Pause ();
			Time.timeScale = 0.0f;

		} else if (Time.timeScale == 0.0f) {
			Time.timeScale = 1.0f;
			car.GetComponent<AudioSource> ().Play ();
		}
	
	}
}
