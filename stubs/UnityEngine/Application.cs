// Stand-in for the Unity engine (UnityEngine): Application, Debug, the coroutine yield types,
// Resources (prefabs read from layout files) and the AudioSource that plays a clip by printing it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>Prints the URL that would open in the browser.</summary>
		public static void OpenURL(string url) => Engine.Print("open URL: " + url);

		/// <summary>Ends the run after OnApplicationQuit.</summary>
		public static void Quit() { Engine.quitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("log: " + message);
		public static void LogError(object message) => Engine.LogError(message?.ToString());
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
		internal readonly Engine.Routine routine;
		internal Coroutine(Engine.Routine routine) { this.routine = routine; }
	}

	/// <summary>Prefabs are the layout files src/Resources/NAME.txt, copied beside the build.</summary>
	public static class Resources
	{
		private static Dictionary<string, GameObject> loaded;

		/// <summary>The prefab by name, read once: the same object on every call, as an asset.</summary>
		public static Object Load(string path)
		{
			loaded ??= new Dictionary<string, GameObject>();
			if (!loaded.TryGetValue(path, out GameObject prefab))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
				if (!File.Exists(file))
				{
					Engine.LogError("Resources.Load: no prefab " + path);
					return null;
				}
				prefab = Layout.Load(file, true)[0];
				loaded[path] = prefab;
			}
			return prefab;
		}

		/// <summary>Nothing is held beyond what the scene uses, so there is nothing to free.</summary>
		public static void UnloadUnusedAssets() { }
	}

	public class AudioClip : Object
	{
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name };
	}

	/// <summary>Plays by printing the clip's name; a muted source plays nothing.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1f;

		public void Play() { if (!mute && clip != null) Engine.Print("play " + clip.name); }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { if (!mute && oneShot != null) Engine.Print("play " + oneShot.name); }
	}
}
