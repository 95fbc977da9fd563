// The start: a short console host that does Unity's part. It loads the main layout Main.txt, runs
// frames of game time and takes typed commands:
//   tap PATH       a tap on the object (a path from the root, or a name), as NGUI's camera sends it
//   wait SECONDS   runs frames of game time
//   show [PATH]    prints the tree: name, inactive, sprite, label text, collider on/off
//   pause, quit    as the phone does: OnApplicationPause / OnApplicationQuit, then save
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public class Player
{
	public bool Ended { get; private set; }

	public static void Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		var player = new Player(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "Main.txt"));
		string line;
		while (!player.Ended && (line = Console.ReadLine()) != null) player.Command(line);
	}

	/// <summary>Loads the layout as the scene and runs its first frames.</summary>
	public Player(string layout)
	{
		Engine.LoadScene(layout);
		Engine.RunFor(0.1f);
	}

	public void Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "":
				break;
			case "tap":
				string why = UICamera.Tap(FindObject(arg));
				if (why != null) Engine.Print("cannot tap " + arg + ": " + why);
				else Engine.Frame();
				break;
			case "wait":
				Engine.RunFor(float.Parse(arg, CultureInfo.InvariantCulture));
				break;
			case "show":
				GameObject top = arg.Length > 0 ? FindObject(arg) : null;
				if (arg.Length > 0 && top is null) { Engine.Print("no object " + arg); break; }
				foreach (GameObject root in top is null ? Engine.SceneRoots.ToArray() : new[] { top }) Show(root, 0);
				break;
			case "pause":
				Engine.SendToAll("OnApplicationPause", true, true);
				PlayerPrefs.Save();
				if (!Engine.QuitRequested) Engine.SendToAll("OnApplicationPause", true, false);
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Engine.Print("commands: tap PATH, wait SECONDS, show [PATH], pause, quit");
				break;
		}
		if (Engine.QuitRequested && !Ended)
		{
			Engine.SendToAll("OnApplicationQuit", false, null);
			PlayerPrefs.Save();
			Ended = true;
		}
	}

	/// <summary>The object at a path from a root, else the first by that name or path ending,
	/// active ones first.</summary>
	public static GameObject FindObject(string path)
	{
		GameObject[] all = Engine.SceneRoots.SelectMany(r => Subtree(r)).ToArray();
		return all.FirstOrDefault(g => PathOf(g) == path)
			?? GameObject.Find(path)
			?? all.FirstOrDefault(g => g.name == path || PathOf(g).EndsWith("/" + path));
	}

	private static GameObject[] Subtree(GameObject go) =>
		new[] { go }.Concat(Enumerable.Range(0, go.transform.GetChildCount()).SelectMany(i => Subtree(go.transform.GetChild(i).gameObject))).ToArray();

	private static string PathOf(GameObject go) =>
		go.transform.parent is null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;

	private static void Show(GameObject go, int depth)
	{
		var sb = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
		if (!go.activeSelf) sb.Append(" (inactive)");
		if (go.GetComponent<UISprite>() is UISprite sprite && sprite.spriteName.Length > 0) sb.Append(" sprite=").Append(sprite.spriteName);
		if (go.GetComponent<UILabel>() is UILabel label) sb.Append(" text=\"").Append(label.text.Replace("\n", "\\n")).Append('"');
		if (go.GetComponent<BoxCollider>() is BoxCollider box) sb.Append(box.enabled ? " collider on" : " collider off");
		Engine.Print(sb.ToString());
		for (int i = 0; i < go.transform.GetChildCount(); i++) Show(go.transform.GetChild(i).gameObject, depth + 1);
	}
}
