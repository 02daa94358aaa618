using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test starts the game as the player does, with a new data folder (a new device), against the
/// server stand-in on 127.0.0.1 reached through http_proxy.
public class Game : IDisposable
{
	static WebApplication server;
	protected StringWriter output = new StringWriter();

	public Game()
	{
		Restart();
	}

	/// A fresh start of the player on a new device.
	protected void Restart()
	{
		if (server == null)
		{
			server = GameServer.Build(new[] { "--urls", "http://127.0.0.1:0" });
			server.StartAsync().Wait();
			Environment.SetEnvironmentVariable("http_proxy", server.Urls.First());
		}
		string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
		foreach (Type t in typeof(UserManage).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
				if (f.FieldType == t) f.SetValue(null, null);
		PlayerLoop.Reset();
		AndroidJavaObject.PayAnswer = "buyFailed";
		Console.SetOut(output);
		Player.LoadMainScene();
	}

	public void Dispose()
	{
		Assert.Empty(PlayerLoop.Errors);
	}

	protected static UserManage User { get { return UserManage.GetInstance(); } }
	protected static GameManage Manage { get { return UserManage.GetInstance().gGameManage; } }

	protected void Do(params string[] commands)
	{
		foreach (string c in commands) Player.Command(c);
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}

	protected static string Sprite(string name)
	{
		return Find(name).GetComponent<UISprite>().spriteName;
	}

	/// Waits for what the server stand-in prints of a request the game sent without waiting.
	protected void WaitForServer(string text)
	{
		for (int i = 0; i < 100 && !output.ToString().Contains(text); i++) System.Threading.Thread.Sleep(20);
		Assert.Contains(text, output.ToString());
	}

	/// A guest login, through to the sign-in screen.
	protected void Login(string button = "YouKe")
	{
		Do("click " + button, "wait 1");
	}

	/// Logged in, past the sign-in and task screens, at the play screen.
	protected void Menu(string button = "YouKe")
	{
		Login(button);
		Do("click SignClose", "wait 0.5", "click Close");
	}

	/// A game continued from a stored board: cells given as "row,column,colour".
	protected void Continue(int score, int level, float time, params string[] blocks)
	{
		Menu();
		TeacherData t = TeacherData.GetInstance();
		t.PlayTeachOver = t.CutColorTeachOver = t.TimeTeachOver = t.BombTeachOver = t.FingerTeachOver = 1;
		StoreData s = StoreData.GetInstance();
		System.Array.Clear(s.MapDateStore, 0, s.MapDateStore.Length);
		foreach (string b in blocks)
		{
			int[] n = System.Array.ConvertAll(b.Split(','), int.Parse);
			s.MapDateStore[n[0], n[1]] = n[2];
		}
		s.score = score;
		s.level = level;
		s.time = time;
		s.HasData = true;
		Do("click ContinueGame", "wait 1");
	}

	protected static int Blocks()
	{
		return Find("Board").GetComponentsInChildren<UISprite>().Length;
	}
}
