/*
 * Each test starts from a freshly built level1, which the constructor loads before every test. It
 * then drives frames, touches and collisions through Program and checks steering, spawning, enemy
 * removal, the road, crashes, score, pause, level loads and quitting. Load clears the scene, but
 * the static Time and Input values carry over between tests.
 */
using UnityEngine;
using Xunit;

public class GameTests {
	public GameTests () => Program.Load ("level1");

	static GameObject Car => Object.FindObjectOfType<carcontroller> ().gameObject;
	static float X => Car.transform.position.x;
	static uimanager Ui => Object.FindObjectOfType<uimanager> ();

	static GameObject Enemy (Vector3 position)
	{
		var spawner = Object.FindObjectOfType<carspawner> ();
		// The copy uses the spawner's rotation, so it moves down the screen as spawned enemies do.
		return Object.Instantiate (spawner.cars[0], position, spawner.transform.rotation);
	}

	[Fact]
	public void TouchOnEachHalfSteersLiftingStopsAndTheCarStaysOnTheRoad ()
	{
		Program.Touch (100, TouchPhase.Began);
		Assert.True (X < 0);
		Program.Touch (100, TouchPhase.Ended);
		float stopped = X;
		Program.Frames (5);
		// Lifting the finger stops sideways motion completely, so the position stays the same over
		// five frames.
		Assert.Equal (stopped, X);
		Program.Touch (1000, TouchPhase.Began);
		Assert.True (X > stopped);
		Program.Frames (50);
		// Fifty frames hold the car against its right edge, and an exact match shows the position
		// is clamped at 2.2.
		Assert.Equal (2.2f, X);
	}

	[Fact]
	public void SpawnerMakesAnEnemyCarEveryDelayTimer ()
	{
		// Twenty-four frames of 0.02 s come to 0.48 s with no spawn, and three more reach 0.54 s.
		Program.Frames (24);
		Assert.Empty (Program.Enemies ());
		Program.Frames (3);
		Assert.Single (Program.Enemies ());
		Program.Frames (25);
		Assert.Equal (2, Program.Enemies ().Length);
		Assert.All (Program.Enemies (), e => Assert.InRange (e.transform.position.x, -2f, 1.7f));
	}

	[Fact]
	public void EnemyCarsDriveDownAndTheDestroyerRemovesThemOnly ()
	{
		var enemy = Enemy (new Vector3 (2, -5, 0));
		Program.Frames (10);
		// Ten frames of 0.02 s make 0.2 s, so the enemy falls 1.4 to -6.4, still above the
		// destroyer at -7.
		Assert.Equal (-5 - 7 * 0.2f, enemy.transform.position.y, 3);
		Assert.Equal (2, enemy.transform.position.x, 3);
		// The destroyer touching the car must leave the car in place.
		GameObject.Collide (Object.FindObjectOfType<enemydestroyer> ().gameObject, Car);
		// Ten more frames take the enemy to about -7.8, below -7, so Frames makes the destroyer
		// collide with it.
		Program.Frames (10);
		Assert.DoesNotContain (enemy, GameObject.scene);
		Assert.Contains (Car, GameObject.scene);
	}

	[Fact]
	public void RoadOffsetFollowsTime ()
	{
		Program.Frames (10);
		// Time.time keeps adding up across frames, and the offset should equal that time times the
		// road speed of 0.5.
		Assert.Equal (Time.time * 0.5f, Object.FindObjectOfType<Renderer> ().material.mainTextureOffset.y);
	}

	[Fact]
	public void CrashPlaysTheSoundRemovesTheCarAndShowsButtons ()
	{
		// Placing the enemy on the car gives a distance of 0, so the next frame's collision check
		// fires.
		var enemy = Enemy (Car.transform.position);
		Program.Frames (1);
		Assert.True (enemy.GetComponent<AudioSource> ().isPlaying);
		Assert.False (Car.activeSelf);
		Assert.True (Ui.buttons[0].gameObject.activeSelf);
	}

	[Fact]
	public void ScoreRisesWhilePlayingAndStandsAfterTheCrash ()
	{
		Program.Frames (2);
		Assert.Equal ("20", Ui.score.text);
		Enemy (Car.transform.position);
		// Collisions are checked after each frame's updates, so the first of these frames still
		// adds 10 before the crash.
		Program.Frames (3);
		Assert.Equal ("30", Ui.score.text);
	}

	[Fact]
	public void PauseTogglesTimeAndTheCarSound ()
	{
		var sound = Car.GetComponent<AudioSource> ();
		Ui.pause ();
		Assert.Equal ((0f, false), (Time.timeScale, sound.isPlaying));
		Ui.pause ();
		Assert.Equal ((1f, true), (Time.timeScale, sound.isPlaying));
	}

	[Fact]
	public void ButtonsLoadLevels ()
	{
		Ui.menu ();
		Assert.Equal (0, Application.loadedLevel);
		Ui.play ();
		var car = Car;
		Ui.rePlay ();
		Assert.Equal (1, Application.loadedLevel);
		// rePlay rebuilds level1, so the car found afterwards is a new object.
		Assert.NotSame (car, Car);
	}

	[Fact]
	public void ExitAndEscapeQuit ()
	{
		Ui.exit ();
		Assert.True (Application.quit);
		// Resetting the flag shows that Escape, not exit, sets it the second time.
		Application.quit = false;
		Input.keys.Add ("escape");
		Program.Frames (1);
		Assert.True (Application.quit);
	}
}
