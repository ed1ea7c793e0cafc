using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// The example host, doing Unity's part: it registers the scene builders, loads the boot scene and runs
/// frames, and turns typed commands, one a line, into taps, touches, contacts and key presses.
/// Settings: --url (or LEADERBOARD_URL), the leaderboard address put into Global.url; --prefs (or
/// PLAYERPREFS), the PlayerPrefs file.
/// </summary>
public static class Program {

	const string Help = "commands: tap NAME | touch X Y | release | frames N | wait SECONDS | hit NAME | type TEXT (\\b erases) | "
		+ "ad finished|skipped|failed | noad | background | show NAME | list | prefs | scene | quit";

	public static void Main(string[] args) {
		Start(Setting(args, "--url", "LEADERBOARD_URL", "http://127.0.0.1:8080/"), Setting(args, "--prefs", "PLAYERPREFS", "PlayerPrefs.txt"));
		Console.WriteLine(Help);
		Console.Write("> ");
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) Console.Write("> ");
		PlayerPrefs.Save();
	}

	static string Setting(string[] args, string option, string variable, string fallback) {
		int i = Array.IndexOf(args, option);
		if (i >= 0 && i + 1 < args.Length) return args[i + 1];
		return Environment.GetEnvironmentVariable(variable) ?? fallback;
	}

	/// <summary>Starts the game as Unity would: the boot scene, then frames until a scene has started.</summary>
	public static void Start(string url, string prefs) {
		PlayerPrefs.path = prefs;
		Global.url = url;
		Scenes.Register();
		Engine.Load("Boot");
		Console.WriteLine("scene: Boot");
		Frame();
	}

	// One frame; when it loads a scene, the next frame starts that scene's objects.
	static void Frame() {
		for (int was = -1; was != Engine.loads;) {
			was = Engine.loads;
			Engine.Frame();
			if (was != Engine.loads) Console.WriteLine("scene: " + Engine.scene);
		}
	}

	/// <summary>Carries out one command; false for quit.</summary>
	public static bool Run(string line) {
		string[] word = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = word.Length > 1 ? word[1] : string.Empty;
		try {
			switch (word.Length > 0 ? word[0] : string.Empty) {
			case "": break;
			case "tap": Tap(Find(arg)); break;
			case "touch":
				string[] xy = arg.Split(' ');
				Input.Touch(float.Parse(xy[0]), float.Parse(xy[1]));
				Frame();
				break;
			case "release": Input.Release(); Frame(); break;
			case "frames": for (int i = int.Parse(arg); i > 0; i--) Frame(); break;
			case "wait": for (int i = (int)Math.Round(float.Parse(arg) * 45); i > 0; i--) Frame(); break;
			case "hit":
				GameObject other = Find(arg);
				Find("Player").SendMessage("OnCollisionEnter2D", new Collision2D(other));
				Frame();
				break;
			case "type": Input.inputString = arg.Replace("\\b", "\b"); Frame(); break;
			case "ad": Advertisement.End(Enum.Parse<ShowResult>(arg, true)); Frame(); break;
			case "noad": Advertisement.ready = false; break;
			case "background": Engine.Broadcast("OnApplicationPause", true); Frame(); break;
			case "show": Show(arg); break;
			case "list": Console.WriteLine(string.Join(", ", Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name))); break;
			case "prefs": PlayerPrefs.Save(); Console.Write(File.ReadAllText(PlayerPrefs.path)); break;
			case "scene": Console.WriteLine(Engine.scene); break;
			case "quit": return false;
			default: Console.WriteLine(Help); break;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is MissingObject) {
			Console.WriteLine(e is MissingObject ? e.Message : Help);
		}
		return true;
	}

	class MissingObject : Exception {
		public MissingObject(string name) : base("no active object " + name) { }
	}

	static GameObject Find(string name) {
		return GameObject.Find(name) ?? throw new MissingObject(name);
	}

	// A tap released on the object: a UI button clicks while interactable, anything else gets OnMouseUp.
	static void Tap(GameObject go) {
		Button button = go.GetComponent<Button>();
		if (button == null) go.SendMessage("OnMouseUp");
		else if (button.interactable) button.onClick.Invoke();
		else Console.WriteLine(go.name + " is not interactable");
		Frame();
	}

	static void Show(string name) {
		GameObject go = GameObject.Find(name) ?? Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new MissingObject(name);
		TextMesh text = go.GetComponent<TextMesh>();
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		Console.WriteLine(name + ":" + (text != null ? " text \"" + text.text + "\"" : string.Empty)
			+ (sprite != null ? " sprite " + sprite.sprite + (sprite.enabled ? string.Empty : " (hidden)") : string.Empty)
			+ " position " + go.transform.position + " scale " + go.transform.localScale + (go.activeInHierarchy ? " active" : " inactive"));
		foreach (GameObject child in Engine.objects.Where(o => o.transform.parent == go.transform && o.GetComponent<TextMesh>() != null))
			Console.WriteLine("  " + child.name + ": text \"" + child.GetComponent<TextMesh>().text + "\"");
	}
}
