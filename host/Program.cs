// The host: plays the Unity engine's part for the game's scripts. It holds the scene table, starts in
// "mainmenu", runs each typed command as one second of frames and prints what the last frame drew.
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host
{
	static void Main(string[] args)
	{
		PlayerPrefs.Open("playerprefs.txt");
		Start(args.Length > 1 ? int.Parse(args[0]) : Screen.width, args.Length > 1 ? int.Parse(args[1]) : Screen.height);
		for(var line = "wait"; line != null && !Engine.quit; line = Console.ReadLine())
		{
			Run(line);
			PlayerPrefs.Save();
		}
	}

	public static void Start(int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
		Engine.quit = false;
		Engine.build = Build;
		Engine.Load("mainmenu");
	}

	/// <summary>Runs "click X Y", "key escape" or "wait" and prints the last frame.</summary>
	public static void Run(string command)
	{
		float x, y;
		var words = command.Split(' ');
		if(words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y))
			Engine.click = (x, y);
		else if(command == "key escape")
			Engine.key = KeyCode.Escape;
		else if(command != "wait")
		{
			Console.WriteLine("commands: click X Y, key escape, wait");
			return;
		}
		for(int i = 0; i < 50 && !Engine.quit; i++)
			Engine.Frame();
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach(var d in Engine.drawn)
			Console.WriteLine("  " + d);
		if(RenderSettings.skybox != null)
			Console.WriteLine("  sky " + RenderSettings.skybox.name + ", fog " + (RenderSettings.fog ? "on" : "off"));
	}

	/// <summary>The scene table: the one place that creates the game's scripts.</summary>
	static void Build(string scene)
	{
		if(scene == "mainmenu")
		{
			Add<Main_Menu>("Main Menu").AddComponent<AudioSource>();
			var sound = Add<Sound>("Sound");
			sound.tag = "Sound";
			sound.AddComponent<AudioSource>();
		}
		else if(Regex.IsMatch(scene, "^M[1-8]$"))
			Add<MissionSelection>(scene).AddComponent<AudioSource>();
		else if(Regex.IsMatch(scene, "^L[1-8]$"))
			Add<SkyBoxChange>(scene);
	}

	// Art and sounds are blank placeholders named after the script's public field.
	static GameObject Add<T>(string name) where T : MonoBehaviour, new()
	{
		var gameObject = new GameObject(name);
		var script = gameObject.AddComponent<T>();
		foreach(var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			if(!field.FieldType.IsValueType)
			{
				var blank = Activator.CreateInstance(field.FieldType);
				field.FieldType.GetField("name").SetValue(blank, field.Name);
				field.SetValue(script, blank);
			}
		return gameObject;
	}
}
