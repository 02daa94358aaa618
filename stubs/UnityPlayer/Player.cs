// Stand-in for the Unity player: creates the main scene's root objects, runs the frame loop, prints
// Debug.Log lines and reads typed commands, one a line (click, wait, show, key escape, quit).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	/// The main scene's root objects, as the scene holds them, on an Android device.
	public static void LoadMainScene()
	{
		Application.platform = RuntimePlatform.Android;
		new GameObject("UI Root");
		GameObject game = new GameObject("GameManage");
		game.AddComponent<AudioSource>();
		game.AddComponent<cn.sharesdk.unity3d.ShareSDK>();
		game.AddComponent<NetController>();
		game.AddComponent<SoundManage>();
		game.AddComponent<GameManage>();
		new GameObject("Message").AddComponent<Message>();
		// The first frame starts the scene, the second the screens that it made.
		PlayerLoop.Frame();
		PlayerLoop.Frame();
	}

	public static void Main()
	{
		LoadMainScene();
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Command(line);
		}
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words.Length == 0 ? "" : words[0])
		{
			case "": break;
			case "click":
				GameObject go = GameObject.Find(arg);
				BoxCollider box = go == null ? null : go.GetComponent<BoxCollider>();
				if (go == null) Console.WriteLine("no " + arg);
				else if (box != null && !box.enabled) Console.WriteLine(arg + " is disabled");
				else go.SendMessage("OnClick");
				PlayerLoop.Frame();
				break;
			case "wait":
				for (int i = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 60); i > 0 && !Application.isQuitting; i--)
					PlayerLoop.Frame();
				break;
			case "show":
				GameObject under = arg == "" ? null : GameObject.Find(arg);
				if (arg != "" && under == null) Console.WriteLine("no " + arg);
				foreach (GameObject root in arg == "" ? PlayerLoop.Roots.ToArray() : new[] { under })
					if (root != null) Show(root.transform, 0);
				break;
			case "key":
				Input.keyDown = arg == "escape" ? KeyCode.Escape : KeyCode.None;
				PlayerLoop.Frame();
				Input.keyDown = KeyCode.None;
				break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	/// Active objects, indented, with each widget's text, sprite or texture; plain tap areas left out.
	static void Show(Transform t, int depth)
	{
		GameObject go = t.gameObject;
		if (!go.activeSelf) return;
		string s = new string(' ', depth * 2) + t.name;
		foreach (UIWidget w in go.GetComponents<UIWidget>().Where(w => w.enabled))
		{
			if (w is UILabel) s += " \"" + ((UILabel)w).text + "\"";
			if (w is UISprite) s += " [" + ((UISprite)w).spriteName + "]";
			if (w is UITexture) s += " <" + (((UITexture)w).mainTexture == null ? "" : "texture") + ">";
		}
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box != null && !box.enabled) s += " (disabled)";
		if (t.childCount == 0 && go.GetComponents<Component>().All(c => c is Transform || c is BoxCollider || c is UIEventListener)) return;
		Console.WriteLine(s);
		foreach (Transform c in t) Show(c, depth + 1);
	}
}
