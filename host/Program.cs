// The start: Unity is the host that loads the game's scripts; this console program does the host's
// part. It is given the save folder, loads the first scene ("menu"), runs frames, and turns typed
// lines into the player's taps:
//   Script.method [number]  presses the button wired to that handler in the current scene
//   wait SECONDS            lets the game run
//   back                    the Android back key
//   stick X Y / stick2 X Y  holds player 1's / player 2's joystick, running no game time
//   show                    prints the scene's name, its visible texts, boxers and stars
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AlpacaSound;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	const float AfterLine = 0.5f;

	public static void Main(string[] args) {
		Start(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "boxing-saves"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
	}

	public static void Start(string saveFolder) {
		Directory.CreateDirectory(saveFolder);
		Application.persistentDataPath = saveFolder;
		Engine.Restart();
		Scenes.Register();
		Engine.LoadScene("menu");
		Engine.Run(AfterLine);
	}

	public static void Do(string line) {
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = words.Length > 1 ? words[1] : "";
		float[] numbers = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(n => float.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		switch (words[0]) {
			case "wait": Engine.Run(numbers[0]); return;
			case "show": Show(); return;
			case "back": Input.PressBack(); break;
			case "stick": CnInputManager.axes["Horizontal"] = numbers[0]; CnInputManager.axes["Vertical"] = numbers[1]; return;
			case "stick2": CnInputManager.axes["Horizontal2"] = numbers[0]; CnInputManager.axes["Vertical2"] = numbers[1]; return;
			default: Press(words[0], rest); break;
		}
		Engine.Run(AfterLine);
	}

	// The scene's button calls its handler on the script that the scene wired it to.
	static void Press(string handler, string argument) {
		string[] parts = handler.Split('.');
		MonoBehaviour script = parts.Length == 2 ? Engine.All<MonoBehaviour>().FirstOrDefault(m => m.GetType().Name == parts[0] && m.gameObject.activeInHierarchy) : null;
		MethodInfo method = script?.GetType().GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public);
		if (method == null) { Console.WriteLine("No button for " + handler + " in " + Application.loadedLevelName); return; }
		ParameterInfo[] p = method.GetParameters();
		method.Invoke(script, p.Length == 0 ? null : new[] { Convert.ChangeType(argument, p[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) });
	}

	static void Show() {
		Console.WriteLine("[" + Application.loadedLevelName + "]");
		foreach (Graphic g in Engine.All<Graphic>().Where(g => g.enabled && g.gameObject.activeInHierarchy)) {
			if (g is Text t && t.text != "") Console.WriteLine("  " + PathOf(g.transform) + ": " + t.text);
			if (g is Image i && i.sprite != null && i.sprite.name != null) Console.WriteLine("  " + PathOf(g.transform) + " [" + i.sprite.name + "]");
		}
		var withParts = new HashSet<GameObject>(Engine.All<Behaviour>().Select(b => b.gameObject));
		foreach (GameObject panel in Engine.Objects.Where(o => o.name.StartsWith("panel") && o.activeInHierarchy && !withParts.Contains(o)))
			Console.WriteLine("  " + PathOf(panel.transform) + " shown");
		foreach (Rigidbody2D body in Engine.All<Rigidbody2D>()) Console.WriteLine("  " + body.name + " at " + (Vector2)body.transform.position);
		foreach (Estrella star in Engine.All<Estrella>().Where(s => s.gameObject.activeInHierarchy)) Console.WriteLine("  " + star.name + " at " + (Vector2)star.transform.position);
		foreach (RetroPixel r in Engine.All<RetroPixel>()) Console.WriteLine("  retro filter " + (r.enabled ? "on" : "off"));
		if (MusicaManager.musicaManager != null) Console.WriteLine("  menu music " + (MusicaManager.musicaManager.GetComponent<AudioSource>().isPlaying ? "playing" : "stopped"));
	}

	static string PathOf(Transform t) {
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}
}
