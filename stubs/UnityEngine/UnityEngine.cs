// A stand-in for the Unity engine, which can't be had outside Unity: only the members that the game's
// scripts and the host call, doing the engine's work plainly. The host runs frames through Engine; what a
// frame draws is recorded for the host to print, and sounds, addresses and the activity indicator print a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> build;
		public static bool quit;
		public static (float x, float y)? click;
		public static KeyCode? key;
		public static List<string> drawn = new List<string>();
		internal static string next;
		internal static List<GameObject> scene = new List<GameObject>();
		static List<(IEnumerator routine, float due)> waiting = new List<(IEnumerator, float)>();

		/// <summary>
		/// Drops the old scene's objects and coroutines, has the host build the named scene, then wakes
		/// its scripts.
		/// </summary>
		public static void Load(string name)
		{
			Console.WriteLine("load " + name);
			scene.Clear();
			waiting.Clear();
			Application.loadedLevelName = name;
			build(name);
			foreach(var s in Scripts())
				Call(s, "Awake");
		}

		/// <summary>
		/// One frame: Start of scripts not yet started, Update, due coroutines, OnGUI; the input is then
		/// used up, the clock moves on and a scene that LoadLevel named is loaded.
		/// </summary>
		public static void Frame()
		{
			var scripts = Scripts();
			foreach(var s in scripts.Where(s => !s.started))
			{
				s.started = true;
				Call(s, "Start");
			}
			foreach(var s in scripts)
				Call(s, "Update");
			foreach(var w in waiting.Where(w => w.due <= Time.time).ToList())
			{
				waiting.Remove(w);
				Resume(w.routine);
			}
			drawn.Clear();
			foreach(var s in scripts)
				Call(s, "OnGUI");
			click = null;
			key = null;
			Time.time += Time.deltaTime;
			var name = next;
			next = null;
			if(name != null)
				Load(name);
		}

		internal static void Resume(IEnumerator routine)
		{
			if(routine.MoveNext())
				waiting.Add((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
		}

		internal static void Call(object target, string method)
		{
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
		}

		static List<MonoBehaviour> Scripts()
		{
			return scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}
	}

	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			Engine.scene.Remove(obj as GameObject);
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.scene.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.scene.Find(g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public AudioSource audio
		{
			get { return gameObject.components.OfType<AudioSource>().FirstOrDefault(); }
		}

		public void SendMessage(string methodName)
		{
			foreach(var script in gameObject.components.OfType<MonoBehaviour>())
				Engine.Call(script, methodName);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>The audio device stand-in: each call prints a line.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			Console.WriteLine(name + (loop ? ": loops " : ": plays ") + clip.name);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine(name + ": plays " + clip.name);
		}

		public void Stop()
		{
			Console.WriteLine(name + ": stops");
		}
	}

	public class Material : Object {}
	public class Texture : Object {}
	public class Texture2D : Texture {}
	public class AudioClip : Object {}

	public class GUIStyle
	{
		public string name;
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero;
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Matrix4x4
	{
		internal Vector3 scale;

		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return new Matrix4x4 { scale = scale };
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>The renderer stand-in: records what each frame draws, in screen coordinates.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = new Matrix4x4 { scale = new Vector3 { x = 1, y = 1, z = 1 } };

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("texture " + image.name, position);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label " + text.TrimEnd(), position);
		}

		/// <summary>True for the first button drawn in a frame whose rect holds that frame's click.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			var r = Draw("button " + style.name, position);
			var c = Engine.click;
			if(c == null || c.Value.x < r.x || c.Value.x >= r.x + r.width || c.Value.y < r.y || c.Value.y >= r.y + r.height)
				return false;
			Engine.click = null;
			return true;
		}

		static Rect Draw(string what, Rect r)
		{
			var s = matrix.scale;
			r = new Rect(r.x * s.x, r.y * s.y, r.width * s.x, r.height * s.y);
			Engine.drawn.Add(what + " " + r.x + "," + r.y + " " + r.width + "x" + r.height);
			return r;
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class Time
	{
		public const float deltaTime = 1f / 50;
		public static float time;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			Engine.next = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public enum AndroidActivityIndicatorStyle { Small }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
			Console.WriteLine("activity indicator style " + style);
		}

		public static void StartActivityIndicator()
		{
			Console.WriteLine("activity indicator on");
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
	}

	/// <summary>Values live in memory; where the host names a file, they are loaded from it and saved to it.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static int GetInt(string key)
		{
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Open(string path)
		{
			file = path;
			if(File.Exists(path))
				foreach(var pair in File.ReadAllLines(path).Select(l => l.Split(' ')).Where(p => p.Length == 2))
					values[pair[0]] = int.Parse(pair[1]);
		}

		public static void Save()
		{
			if(file != null)
				File.WriteAllLines(file, values.Select(p => p.Key + " " + p.Value));
		}
	}
}
