// Stand-in for the Unity engine's components and services (UnityEngine): texts, sprites, bodies and
// colliders with no rendering or physics simulation, sound that plays nothing, the console, the IMGUI
// text field, PlayerPrefs in a plain text file, and WWW as a real HTTP POST.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine {

	public class TextMesh : Component {
		public string text = string.Empty;
	}

	/// <summary>A blank placeholder image with a name.</summary>
	public class Sprite : Object {
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public bool enabled = true;
	}

	public class GUISkin : Object { }

	/// <summary>A body that moves only where the scripts move it; AddForce only changes its velocity.</summary>
	public class Rigidbody2D : Component {
		public float mass = 1f;
		public bool isKinematic;
		public bool freezeRotation;
		public float gravityScale = 1f;
		public Vector2 velocity;

		public void AddForce(Vector2 force) { velocity = velocity + force * (0.02f / mass); }

		public void MovePosition(Vector2 p) { transform.position = new Vector3(p.x, p.y, transform.position.z); }
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class PolygonCollider2D : Collider2D { }

	public class BoxCollider2D : Collider2D { }

	/// <summary>A contact, as the host delivers it to OnCollisionEnter2D.</summary>
	public class Collision2D {
		public readonly GameObject gameObject;

		public Collision2D(GameObject other) { gameObject = other; }
	}

	/// <summary>A blank placeholder sound clip with a name.</summary>
	public class AudioClip : Object {
		public float length;

		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Plays no sound; it prints the clip's name.</summary>
	public class AudioSource : Behaviour {
		public float pitch = 1f;
		public float volume = 1f;
		public AudioClip clip;

		public void Play() { Console.WriteLine("(sound " + clip.name + ")"); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class GUI {
		public static GUISkin skin;

		/// <summary>Returns the text with what the keyboard typed this frame ('\b' erases), cut to maxLength.</summary>
		public static string TextField(Rect position, string text, int maxLength) {
			foreach (char c in Input.inputString)
				text = c != '\b' ? text + c : text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
			Input.inputString = string.Empty;
			return text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}
	}

	/// <summary>Saved values, kept in a plain text file (one "key, type, value" line each, tab-separated).</summary>
	public static class PlayerPrefs {
		static string file;
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>The file; setting it reads what it holds.</summary>
		public static string path {
			get { return file ?? Load("PlayerPrefs.txt"); }
			set { Load(value); }
		}

		static string Load(string name) {
			file = name;
			values.Clear();
			if (File.Exists(name))
				foreach (string line in File.ReadAllLines(name)) {
					string[] part = line.Split('\t', 3);
					values[part[0]] = part[1] == "int" ? int.Parse(part[2]) : (object)part[2];
				}
			return name;
		}

		// What the file holds, read on first use.
		static Dictionary<string, object> Values {
			get {
				if (file == null) Load("PlayerPrefs.txt");
				return values;
			}
		}

		public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return Values.TryGetValue(key, out object v) ? v as string ?? string.Empty : string.Empty; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save() {
			var lines = new List<string>();
			foreach (var kv in Values) lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public class WWWForm {
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value ?? string.Empty)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
	}

	/// <summary>A real HTTP POST of the form; it waits for the answer, so it is done when made.</summary>
	public class WWW {
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public readonly string text = string.Empty;

		public WWW(string url, WWWForm form) {
			try {
				HttpResponseMessage answer = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				if (answer.IsSuccessStatusCode) text = answer.Content.ReadAsStringAsync().Result;
			} catch (Exception e) {
				Console.WriteLine("WWW: " + url + ": " + (e.InnerException ?? e).Message);
			}
		}
	}
}
