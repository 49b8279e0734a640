using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start. It does what Unity, the host, does for the scripts: opens Title_Screen, runs frames
/// and turns typed commands, one a line, into the player's input. README lists the commands.
/// </summary>
public static class Program
{
	public const float frameTime = 1f / 30;

	public static void Main(string[] args)
	{
		EngineHost.UsePlayerPrefsFile(args.Length > 0 ? args[0] : "playerprefs.txt");
		Scenes.Register();
		EngineHost.LoadScene("Title_Screen");
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
			Run(line);
	}

	static void Print(string line) { EngineHost.Output(line); }

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static string Two(float value) { return value.ToString("0.00", CultureInfo.InvariantCulture); }

	/// <summary>Carries out one typed command.</summary>
	public static void Run(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string argument = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "load":
				EngineHost.LoadScene(argument);
				break;
			case "wait":
				// Counted in frames, so it goes on while the pause menu has stopped the game's time.
				for (int frames = (int)Math.Round(Number(argument) / frameTime); frames > 0 && !EngineHost.QuitRequested; frames--)
					EngineHost.Step(frameTime);
				break;
			case "click":
			case "tap":
				Press(words[0] == "tap", argument);
				break;
			case "steer":
				EngineHost.SetAxis("Horizontal", Number(argument));
				break;
			case "tilt":
				EngineHost.SetAcceleration(new Vector3(0, Number(argument), 0));
				break;
			case "focus":
				EngineHost.SendToAll("OnApplicationFocus", argument == "1");
				break;
			case "pause":
				EngineHost.SendToAll("OnApplicationPause", argument == "1");
				break;
			case "show":
				Show();
				break;
			default:
				Print("unknown command " + words[0]);
				break;
		}
	}

	/// <summary>
	/// A mouse release or an ended touch over the centre of the named object's GUITexture, for one
	/// frame. A pointer can only press inside the screen, so a centre outside it counts as no object.
	/// </summary>
	static void Press(bool touch, string name)
	{
		GameObject target = GameObject.Find(name);
		GUITexture texture = target ? target.GetComponent<GUITexture>() : null;
		Vector3 centre = texture != null ? texture.transform.position : Vector3.zero;
		if (texture == null || centre.x < 0 || centre.x > 1 || centre.y < 0 || centre.y > 1)
		{
			Print("no " + name);
			return;
		}
		Vector2 point = new Vector2(centre.x * Screen.width, centre.y * Screen.height);
		if (touch)
			EngineHost.Tap(point);
		else
			EngineHost.Click(point);
		EngineHost.Step(frameTime);
	}

	static void Show()
	{
		Print("scene " + EngineHost.SceneName + " time " + Two(Time.time));
		foreach (GameObject o in EngineHost.LiveObjects())
		{
			Vector3 position = o.transform.position;
			string at = " at " + Two(position.x) + " " + Two(position.y);
			GUITexture texture = o.GetComponent<GUITexture>();
			if (texture != null && texture.enabled)
				Print("texture " + o.name + at + " alpha " + Two(texture.color.a) + " image " + (texture.texture != null ? texture.texture.name : "none"));
			GUIText text = o.GetComponent<GUIText>();
			if (text != null && text.enabled)
				Print("text " + o.name + at + " alpha " + Two(text.material.color.a) + ": " + text.text.Replace("\n", "\\n"));
			Renderer renderer = o.GetComponent<Renderer>();
			if (renderer != null)
				Print("renderer " + o.name + at + " " + Two(position.z) + " alpha " + Two(renderer.material.color.a));
			if (o.GetComponents<AudioSource>().Any(s => s.isPlaying))
				Print("sound " + o.name);
			if (o.tag == "Player" || o.tag == "enemy")
				Print("racer " + o.name + " " + o.tag + at + " " + Two(position.z));
		}
	}
}
