using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One start of the game as the player makes it, in this process: the statics of the game and the
/// stand-ins are put back as a new process has them, the save file is the run's own (or a
/// previous run's), and the random numbers follow a fixed seed.
/// </summary>
public sealed class GameRun
{
	private static List<KeyValuePair<FieldInfo, object>> initialStatics;

	public readonly string SaveFile;
	public readonly StringWriter Output = new StringWriter();
	public readonly Player Player;

	/// <param name="saved">Runs before the scene loads, as a game saved earlier: PlayerPrefs set here are there at the start.</param>
	public GameRun(Action saved = null, string saveFile = null, int seed = 1)
	{
		RestoreStatics();
		SaveFile = saveFile ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".txt");
		Environment.SetEnvironmentVariable("GAME_SAVE_FILE", SaveFile);
		Engine.Out = Output;
		UnityEngine.Random.InitState(seed);
		saved?.Invoke();
		Player = new Player(Path.Combine(AppContext.BaseDirectory, "Main.txt"));
	}

	/// <summary>The saved game of the tutorial's end: opening seen, tutorial step 8.</summary>
	public static void PastTutorial()
	{
		PlayerPrefs.SetInt("OpFinish", 1);
		PlayerPrefs.SetInt("Tutorial", 8);
		PlayerPrefs.SetInt("FirstEnemy", 1);
	}

	/// <summary>Typed commands, one a line or several at once.</summary>
	public GameRun Do(params string[] commands)
	{
		foreach (string c in commands) Player.Command(c);
		Assert.Empty(Engine.Errors);
		return this;
	}

	public GameRun Tap(string path, int times = 1, float wait = 0f)
	{
		for (int i = 0; i < times; i++)
		{
			Do("tap " + path);
			if (wait > 0f) Do("wait " + wait.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
		return this;
	}

	public GameRun Wait(float seconds) => Do("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));

	/// <summary>What the player printed since the last call.</summary>
	public string Printed()
	{
		string text = Output.ToString();
		Output.GetStringBuilder().Clear();
		return text;
	}

	public GameObject Find(string path) => Player.FindObject(path);
	public T Get<T>(string path) => Find(path).GetComponent<T>();
	public string Text(string path) => Get<UILabel>(path).text;
	public string Sprite(string path) => Get<UISprite>(path).spriteName;
	public bool Tappable(string path) => Find(path) is GameObject go && go.activeInHierarchy && go.GetComponent<BoxCollider>().enabled;

	/// <summary>The opening story to its end: the fades after story cases 11 and 21 (the player's taps 11
	/// and 20, as case 12 comes from the fade) step on by themselves.</summary>
	public GameRun OpeningStory() => OpeningStoryFrom(1);

	public GameRun OpeningStoryFrom(int firstTap)
	{
		for (int tap = firstTap; tap <= 43; tap++) Tap("TapBtn", 1, tap == 11 || tap == 20 ? 2.5f : 0.5f);
		return this;
	}

	private static void RestoreStatics()
	{
		if (initialStatics == null)
		{
			initialStatics = new[] { typeof(GameSettingMng).Assembly, typeof(Engine).Assembly }
				.SelectMany(a => a.GetTypes())
				.Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(f => !f.IsLiteral && !f.IsInitOnly)
				.Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)))
				.ToList();
		}
		foreach (KeyValuePair<FieldInfo, object> s in initialStatics) s.Key.SetValue(null, s.Value);
	}
}
