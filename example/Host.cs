/*
 * Drives the game from standard input. Start registers the levels, queues "Menu" and calls
 * Engine.Load. Main then passes each line to Play until input ends or Engine.ended is set. Play
 * turns a command into input state that is held for whole 0.02-second frames and then released.
 * Show reports the level, the volume and each active object as seen through the GUI camera.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

//La parte di Unity: avvia "Menu", gioca i comandi scritti, chiude come Unity alla fine
public static class Host
{
	public const float Step = 0.02f;

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.ended && (line = Console.ReadLine()) != null)
			Play(line);
		//Come Unity, si esce alla fine di un frame
		Application.Quit();
		Frames(1);
	}

	public static void Start()
	{
		Levels.Register();
		Engine.ended = false;
		// LoadLevel only records the name as pending; it builds nothing by itself.
		Application.LoadLevel("Menu");
		Engine.Load();
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.ended; i++)
			Engine.Frame(Step);
	}

	public static void Play(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Arguments are read as invariant-culture floats, and any that fail become 0, so "click
		// 400 x" gives n = [400, 0].
		float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray();
		switch (w.FirstOrDefault())
		{
		// The button is held for one frame and released the next, so the press and the release
		// fall in separate frames.
		case "click":
			Input.mousePosition = new Vector3(n[0], n[1], 0);
			Input.mouseHeld = true;
			Frames(1);
			Input.mouseHeld = false;
			Frames(1);
			break;
		case "swipe":
			Input.touches = new[] { new Touch { position = new Vector2(n[0], n[1]), phase = TouchPhase.Began } };
			Frames(1);
			Input.touches = new[] { new Touch { position = new Vector2(n[2], n[3]), phase = TouchPhase.Ended } };
			Frames(1);
			Input.touches = new Touch[0];
			break;
		case "key":
			// Enum.Parse is case-sensitive and throws for any name outside KeyCode.
			KeyCode key = Enum.Parse<KeyCode>(w[1]);
			Input.keysHeld.Add(key);
			Frames(1);
			Input.keysHeld.Remove(key);
			break;
		case "blur":
			Engine.Send("OnApplicationFocus", false);
			break;
		case "wait":
			// Seconds become frames: "wait 1.5" gives 1.5 / 0.02 = 75 frames.
			Frames((int)Math.Round(n[0] / Step));
			break;
		case "show":
			Console.Write(Show());
			break;
		// A blank line has no words, so FirstOrDefault gives null and nothing happens.
		case null:
			break;
		default:
			Console.WriteLine("Commands: click X Y, swipe X1 Y1 X2 Y2, key NAME, blur, wait S, show");
			break;
		}
	}

	//Il punto dello schermo come lo vede la camera della GUI (quella con GUIListener)
	public static Vector3 ScreenPoint(GameObject go)
	{
		Camera gui = Engine.Components().OfType<GUIListener>().First().camera;
		return gui.WorldToScreenPoint(go.transform.position);
	}

	public static string Show()
	{
		string text = Application.loadedLevelName + " volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture) + "\n";
		foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
		{
			Vector3 s = ScreenPoint(go);
			text += go.name + " " + go.transform.position + " screen (" + (int)Math.Round(s.x) + ", " + (int)Math.Round(s.y) + ")";
			TextMesh mesh = go.GetComponent<TextMesh>();
			if (mesh != null) text += " text \"" + mesh.text + "\"";
			if (go.renderer != null) text += " renderer " + (go.renderer.enabled ? "on " : "off ") + go.renderer.material?.name;
			if (go.GetComponent<SpriteRenderer>() != null) text += " sprite " + go.GetComponent<SpriteRenderer>().sprite?.name;
			string off = string.Join(",", go.GetComponents<Behaviour>().Where(b => !b.enabled).Select(b => b.GetType().Name));
			text += (off != "" ? " disabled " + off : "") + "\n";
		}
		return text;
	}
}
