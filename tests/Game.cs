using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game started as the example host starts it, on its own PlayerPrefs file, driven by the host's
/// commands; every test fails if a script exception was printed.
/// </summary>
public abstract class Game : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	protected Game() {
		Console.SetOut(log);
		Global.prem = false;
		Advertisement.ready = true;
		Input.Release();
	}

	/// <summary>Saved values before the start, "key type value" each.</summary>
	protected void Saved(params string[] values) {
		File.WriteAllLines(prefs, Array.ConvertAll(values, v => v.Replace(' ', '\t')));
	}

	/// <summary>Starts the game, with the leaderboard at that port (none there by default); returns what it printed.</summary>
	protected string Boot(int port = 0) {
		int from = log.GetStringBuilder().Length;
		Program.Start("http://127.0.0.1:" + (port == 0 ? FreePort() : port) + "/", prefs);
		return log.ToString().Substring(from);
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	protected string Run(params string[] commands) {
		int from = log.GetStringBuilder().Length;
		foreach (string c in commands) Program.Run(c);
		return log.ToString().Substring(from);
	}

	protected void Load(string scene) {
		Application.LoadLevel(scene);
		Run("frames 1");
	}

	/// <summary>Holds a finger on the screen until the score reaches the stage, then lifts it.</summary>
	protected void Jump(int stage) {
		Run("touch 270 400");
		for (int frame = 0; frame < 1000 && int.Parse(Text("score").Split(' ')[1]) < stage; frame++) Run("frames 1");
		Run("release");
	}

	protected static string Hazard() {
		return Engine.objects.First(o => Regex.IsMatch(o.name, @"^(mob|mob2|holes)_\d+$")).name;
	}

	protected static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	protected static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
	protected static int Int(string key) { return PlayerPrefs.GetInt(key); }

	protected static int FreePort() {
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public virtual void Dispose() {
		Console.SetOut(console);
		File.Delete(prefs);
		Assert.DoesNotContain("Exception", log.ToString());
	}
}
