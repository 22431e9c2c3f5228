// Plays the engine's part: scenes, frames, touches, collisions and clicks.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main runs the game in order: the menu, Play, a tap on each side of the screen, pressing and
/// releasing each, then driving until the car is deactivated, then the buttons and Escape, printing
/// the state after each step.
/// </summary>
public static class Program {
	public static void Main ()
	{
		Load ("menuscene");
		Click ("play");
		foreach (var x in new[] { 100, 1000 })
			foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Ended }) {
				// With the 1080-wide screen set by Load, x 100 lies in the left half and x 1000 in
				// the right half, since 540 is the middle.
				Touch (x, phase);
				Show ($"touch at {x} {phase}");
			}
		// The stub's FindObjectOfType also finds inactive objects, so the car is still found here
		// after it is deactivated, and the loop ends on that state.
		while (Object.FindObjectOfType<carcontroller> ().gameObject.activeSelf) {
			Frames (25);
			Show ("drive");
		}
		foreach (var button in new[] { "pause", "pause", "rePlay", "menu" })
			Click (button);
		// Nothing removes keys from Input.keys, so Escape stays held for every later frame.
		Input.keys.Add ("escape");
		Frames (1);
		Show ("escape");
	}

	public static void Load (string name)
	{
		// Width, level list and builder must be set before LoadLevel, because LoadLevel clears the
		// scene, sets loadedLevel from the index in levels (menuscene 0, level1 1) and then calls
		// build.
		Screen.width = 1080;
		Application.levels = new[] { "menuscene", "level1" };
		Application.build = Build;
		Application.LoadLevel (name);
	}

	// After each frame an enemy car hits the player's car near it, and the destroyer below it.
	public static void Frames (int count)
	{
		for (; count > 0; count--) {
			GameObject.Frame (0.02f);
			var car = Object.FindObjectOfType<carcontroller> ()?.gameObject;
			var destroyer = Object.FindObjectOfType<enemydestroyer> ()?.gameObject;
			// Enemies returns an array copy, so a Destroy caused by a collision cannot disturb
			// this loop.
			foreach (var enemy in Enemies ()) {
				// Adding the negated enemy position gives car minus enemy; a squared distance
				// below 1.5 means closer than about 1.22 units, and an enemy placed on the car
				// gives 0.
				var d = car.transform.position + enemy.transform.position * -1;
				// Only an active car is hit, so a crashed car takes no further collisions.
				if (car.activeSelf && d.x * d.x + d.y * d.y < 1.5f)
					GameObject.Collide (car, enemy);
				if (enemy.transform.position.y < destroyer.transform.position.y)
					GameObject.Collide (destroyer, enemy);
			}
		}
	}

	/// <summary>
	/// Every scene gets a uimanager with a score Text and one hidden button; only level1 adds the
	/// road, car, spawner, destroyer and audio.
	/// </summary>
	static void Build (string name)
	{
		var ui = new GameObject ().AddComponent<uimanager> ();
		ui.score = ui.gameObject.AddComponent<Text> ();
		ui.buttons = new[] { new GameObject ().AddComponent<Button> () };
		ui.buttons[0].gameObject.SetActive (false);
		if (name != "level1")
			return;
		var road = new GameObject ();
		road.AddComponent<Renderer> ();
		road.AddComponent<movtrack> ().speed = 0.5f;
		ui.car = new GameObject ();
		ui.car.transform.position = new Vector3 (0, -3, 0);
		ui.car.AddComponent<Rigidbody2D> ();
		// The engine sound starts playing, so the first pause has something to stop.
		ui.car.AddComponent<AudioSource> ().Play ();
		var player = ui.car.AddComponent<carcontroller> ();
		player.carspeed = 5;
		player.ui = ui;
		var spawner = new GameObject ().AddComponent<carspawner> ();
		spawner.transform.position = new Vector3 (0, 6, 0);
		// At -90 degrees, the stub's Translate maps a local step (1, 0) to the world step (0, -1),
		// so anything moved with this rotation heads down the screen.
		spawner.transform.Rotate (new Vector3 (0, 0, -90));
		var enemy = new GameObject { tag = "enemy car" };
		enemy.AddComponent<enemycarmov> ();
		enemy.AddComponent<AudioSource> ();
		// The object is still held in spawner.cars, so Instantiate can copy its tag and
		// components.
		Object.Destroy (enemy); // a prefab is not in the scene
		spawner.cars = new[] { enemy, enemy, enemy, enemy };
		// The destroyer sits at y -7, below the car at -3, so Frames removes enemies once they
		// pass below it.
		new GameObject ().AddComponent<enemydestroyer> ().transform.position = new Vector3 (0, -7, 0);
		var audio = new GameObject ();
		audio.AddComponent<audiomanager> ().carCollsion = audio.AddComponent<AudioSource> ();
	}

	// As a Button's click calls the uimanager method it names.
	static void Click (string method)
	{
		// GetMethod finds only public methods; an unknown name returns null, and the Invoke call
		// then throws.
		typeof (uimanager).GetMethod (method).Invoke (Object.FindObjectOfType<uimanager> (), null);
		Show (method);
	}

	// A touch lasts one frame; ten more follow.
	public static void Touch (float x, TouchPhase phase)
	{
		Input.touches = new[] { new Touch { position = new Vector2 (x, 500), phase = phase } };
		Frames (1);
		// Clearing the touches means the following frames see no finger at all.
		Input.touches = new Touch[0];
		Frames (10);
	}

	/// <summary>
	/// Filtering on the tag leaves out the template enemy, which is no longer in the scene.
	/// </summary>
	public static GameObject[] Enemies () => GameObject.scene.Where (g => g.tag == "enemy car").ToArray ();

	static void Show (string step)
	{
		var ui = Object.FindObjectOfType<uimanager> ();
		// The null-conditional call prints an empty x in the menu, which has no car.
		System.Console.WriteLine ($"{step}: car x {Object.FindObjectOfType<carcontroller> ()?.transform.position.x:0.00}, enemies {Enemies ().Length}, "
			+ $"score {ui.score.text}, timeScale {Time.timeScale}, buttons {ui.buttons[0].gameObject.activeSelf}, level {Application.loadedLevel}, quit {Application.quit}");
	}
}
