// Stand-in for the Unity player: builds the scene that the scripts look up, runs their Start and Update each frame, and takes typed mouse clicks and waits.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	private static int frame;
	private static bool started;

	/// <summary>
	/// Makes a fresh scene.
	/// </summary>
	public static void Load ()
	{
		GameObject.scene.Clear ();
		frame = 0;
		started = false;

		Add ("Init", null, 0, 0, 0).AddComponent<InitScript> ();
		Add ("Controls", null, 0, 0, 0).AddComponent<ControlManager> ();
		GameObject ship = Add ("Spaceship", null, 0, 0, 0);
		ship.AddComponent<SpriteRenderer> ();
		Sprites (ship.AddComponent<SpaceshipScript> ());

		GameObject canvas = Add ("Canvas", null, 0, 0, 0);
		canvas.AddComponent<Stats> ();
		Add ("Game Over", canvas, 0, 300, 0).AddComponent<Text> ();

		string[] switches = { "masterSwitch", "lifeSupportSwitch", "controlSwitch", "climateSwitch", "commSwitch", "generatorSwitch" };
		for (int i = 0; i < switches.Length; i++) {
			GameObject button = Add (switches[i], canvas, -250 + 100 * i, 200, 80);
			button.AddComponent<Image> ();
			OnClick click = button.AddComponent<OnClick> ();
			click.covered = i == 0;
			Sprites (click);
		}

		GameObject comms = Add ("Comms", canvas, 0, 100, 0);
		comms.AddComponent<Text> ();
		comms.AddComponent<CommScript> ();

		GameObject light = Add ("DangerLight", canvas, 300, 0, 50);
		Image lamp = light.AddComponent<Image> ();
		DangerLight danger = light.AddComponent<DangerLight> ();
		Sprites (danger);
		lamp.sprite = danger.off;

		GameObject power = Add ("Power", canvas, -300, 0, 0);
		power.AddComponent<Slider> ();
		power.AddComponent<Power> ();

		GameObject info = Add ("Info", canvas, 0, -200, 0);
		info.AddComponent<Info> ();
		for (int i = 0; i < 3; i++) {
			GameObject item = Add ("Item" + i, info, 0, -150 - 30 * i, 0);
			item.AddComponent<InfoItem> ().ID = i;
			Add ("Title", item, -50, -150 - 30 * i, 0).AddComponent<Text> ();
			Add ("Slider", item, 50, -150 - 30 * i, 0).AddComponent<Slider> ().maxValue = 100;
		}
		Add ("Left", info, -100, -250, 40);
		Add ("Right", info, 100, -250, 40);

		// Slides along y = -50 between x = 0 and x = -200, clear of every other collider.
		HideScript drawer = Add ("Drawer", canvas, 0, -50, 50).AddComponent<HideScript> ();
		drawer.opened = true;
		drawer.openY = drawer.closeY = -50;
		drawer.closeX = -200;
		drawer.speed = 10;
	}

	// Makes an object at (x, y), with a square collider of that size unless the size is 0.
	private static GameObject Add (string name, GameObject parent, float x, float y, float size)
	{
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, 0);
		if (parent != null) {
			g.transform.parent = parent.transform;
		}
		if (size > 0) {
			g.AddComponent<BoxCollider2D> ().size = new Vector2 (size, size);
		}
		return g;
	}

	// Gives each Sprite field of a script a blank sprite named after the field.
	private static void Sprites (MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType ().GetFields ()) {
			if (field.FieldType == typeof (Sprite)) {
				field.SetValue (script, new Sprite { name = field.Name });
			}
		}
	}

	/// <summary>
	/// Runs frames: Start on every script before the first, then Update on every script.
	/// </summary>
	public static void Run (int frames)
	{
		for (int i = 0; i < frames; i++) {
			if (!started) {
				started = true;
				Call ("Start");
			}
			Call ("Update");
			frame++;
		}
	}

	private static void Call (string method)
	{
		foreach (GameObject g in GameObject.scene.ToArray ()) {
			foreach (MonoBehaviour script in g.transform.GetComponents<MonoBehaviour> ()) {
				MethodInfo m = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) {
					m.Invoke (script, null);
				}
			}
		}
	}

	/// <summary>
	/// Puts the mouse on the named clickable object and presses the button for one frame.
	/// False, and no frame, when no clickable object bears that name.
	/// </summary>
	public static bool Click (string name, int button)
	{
		GameObject target = GameObject.scene.Find (g => g.name == name && g.GetComponent<BoxCollider2D> () != null);
		if (target == null) {
			return false;
		}
		Input.mousePosition = target.transform.position;
		Input.pressed = button;
		Run (1);
		Input.pressed = -1;
		return true;
	}

	public static void Main ()
	{
		Load ();
		Run (1);
		Show ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Trim ().Split (new char[] { ' ' }, 2);
			int frames;
			bool done = false;
			if (words.Length == 2 && words[0] == "click") {
				done = Click (words[1], 0);
			} else if (words.Length == 2 && words[0] == "rclick") {
				done = Click (words[1], 1);
			} else if (words.Length == 2 && words[0] == "wait" && int.TryParse (words[1], out frames) && frames >= 0) {
				Run (frames);
				done = true;
			}
			if (done) {
				Show ();
			} else {
				Console.WriteLine ("commands: click NAME, rclick NAME, wait N");
			}
		}
	}

	// Prints what the screen shows.
	private static void Show ()
	{
		Console.WriteLine ("frame " + frame + ", screen " + Screen.width + "x" + Screen.height + (Screen.fullScreen ? " full screen" : " windowed"));
		foreach (GameObject g in GameObject.scene) {
			Transform parent = g.transform.parent;
			string label = parent == null || parent.gameObject.name == "Canvas" ? g.name : parent.gameObject.name + "/" + g.name;
			foreach (Text text in g.transform.GetComponents<Text> ()) {
				Console.WriteLine (label + ": " + text.text.Replace ("\n", " | "));
			}
			foreach (Image image in g.transform.GetComponents<Image> ()) {
				Console.WriteLine (label + ": " + image.sprite.name);
			}
			foreach (Slider slider in g.transform.GetComponents<Slider> ()) {
				Console.WriteLine (label + ": " + slider.value.ToString ("0.##"));
			}
		}
		Transform ship = GameObject.Find ("Spaceship").transform;
		Console.WriteLine ("Spaceship: " + ship.GetComponent<SpriteRenderer> ().sprite.name + ", angle " + ship.eulerAngles.z.ToString ("0.##"));
		Transform drawer = GameObject.Find ("Drawer").transform;
		Vector2 offset = (Vector2) drawer.position - (Vector2) drawer.parent.position;
		Console.WriteLine ("Drawer: " + offset.x + ", " + offset.y);
	}
}
