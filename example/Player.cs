// Does the Unity player's part for the game (Unity is a host these machines lack): it builds the
// levels in code, runs the frames at 30 a second of the device's clock and takes typed commands,
// one a line, from standard input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public class Player
{
	// Scores are kept in THOND_DATA, else in a folder of the user's that persists between runs.
	public static void Main()
	{
		Application.persistentDataPath = Environment.GetEnvironmentVariable("THOND_DATA")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Thond");
		Player player = new Player();
		string line;
		while ((line = Console.ReadLine()) != null && player.Run(line)) {
		}
	}

	// Level 0 loads first and runs its first frame.
	public Player()
	{
		Levels.Register();
		Application.LoadLevel(0);
		Engine.Frame();
		Engine.Frame();
	}

	// Returns false once the game has ended.
	public bool Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return true;
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, out float n) ? n : float.NaN).ToArray();
		switch (words[0]) {
		case "tap":
			Tap(line.Trim().Substring(3).Trim());
			break;
		case "touch":
			Frames(new Vector2(numbers[0], numbers[1]), new Vector2(numbers[0], numbers[1]));
			break;
		case "swipe":
			Frames(new Vector2(numbers[0], numbers[1]), new Vector2(numbers[2], numbers[3]));
			break;
		case "key":
			Input.Set(new Touch[0], (KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			Engine.Frame();
			Engine.Frame();
			break;
		case "wait":
			for (int i = 0; i < Math.Round(numbers[0] / Engine.frameTime) && !Engine.quit; i++)
				Engine.Frame();
			break;
		case "screen":
			Show();
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("Unknown command: " + line);
			break;
		}
		return !Engine.quit;
	}

	// A button of the last frame, by its text or "SCRIPT/text", is pressed in the next; the frame
	// after it draws what the press opened.
	void Tap(string name)
	{
		GUILayout.press = GUILayout.drawn.FirstOrDefault(b => b.label == name || b.script.GetType().Name + "/" + b.label == name);
		if (GUILayout.press == null) {
			Console.WriteLine("No button " + name + " on screen");
			return;
		}
		Engine.Frame();
		Engine.Frame();
	}

	// A touch begins at one point, moves to the other over five frames, faster as it goes, and ends
	// in the frame after; a touch that does not move ends in the frame after it began.
	static void Frames(Vector2 from, Vector2 to)
	{
		Touch touch = new Touch { phase = TouchPhase.Began, position = from, deltaTime = Engine.frameTime };
		Input.Set(new[] { touch });
		Engine.Frame();
		for (int i = 1; i <= 5 && from != to; i++) {
			float part = i * i / 25f;
			Vector2 next = new Vector2(from.x + (to.x - from.x) * part, from.y + (to.y - from.y) * part);
			touch.phase = TouchPhase.Moved;
			touch.deltaPosition = new Vector2(next.x - touch.position.x, next.y - touch.position.y);
			touch.position = next;
			Input.Set(new[] { touch });
			Engine.Frame();
		}
		touch.phase = TouchPhase.Ended;
		touch.deltaPosition = Vector2.zero;
		Input.Set(new[] { touch });
		Engine.Frame();
	}

	// The level, the images shown, the texts, the buttons of the last frame and the rigidbodies.
	static void Show()
	{
		Console.WriteLine("Level " + Application.loadedLevelName);
		foreach (GameObject o in Engine.scene) {
			if (o.guiTexture != null && o.guiTexture.enabled)
				Console.WriteLine("  image " + o.name);
			if (o.guiText != null)
				Console.WriteLine("  text " + o.name + ": " + o.guiText.text.Trim());
			if (o.GetComponent<TextMesh>() != null)
				Console.WriteLine("  text " + o.name + ": " + o.GetComponent<TextMesh>().text);
		}
		foreach (GUILayout.DrawnButton b in GUILayout.drawn)
			Console.WriteLine("  button " + b.label + " (" + b.script.GetType().Name + (b.image != null ? ", image " + b.image.name : "") + ")");
		foreach (GameObject o in Engine.scene.Where(o => o.rigidbody != null))
			Console.WriteLine("  body " + o.name + " at " + o.transform.position);
	}
}
