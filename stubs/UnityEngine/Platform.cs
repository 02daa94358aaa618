// Stand-in for Unity's WWW, Application, SystemInfo and PlayerPrefs, and for the game's Android
// activity reached through AndroidJavaClass/AndroidJavaObject (package info, moreGames, exitGame and
// TelecomPay, the billing stand-in).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	/// A real HTTP GET, or POST of a WWWForm; a file:// URL reads the file.
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		Task task;
		byte[] bytes;
		public string error;

		public WWW(string url, WWWForm form = null)
		{
			task = Task.Run(async () =>
			{
				try
				{
					if (url.StartsWith("file://")) { bytes = File.ReadAllBytes(url.Substring(7)); return; }
					HttpResponseMessage r = form == null ? await client.GetAsync(url)
						: await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
					bytes = await r.Content.ReadAsByteArrayAsync();
					if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e) { error = e.Message; }
			});
		}
		internal void Wait() { task.Wait(TimeSpan.FromSeconds(15)); }
		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return new Texture2D(bytes ?? new byte[0]); } }
	}

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// This stays WindowsEditor unless assigned, while Unity's is read-only and reports the
		/// platform actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		internal static bool quit;
		public static bool isQuitting { get { return quit; } }
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.CurrentDirectory, "data");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
	}

	public static class SystemInfo
	{
		/// One id a device; the data folder stands for the device.
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Application.persistentDataPath))).ToLower(); }
		}
	}

	/// Saved to a file in the data folder on each change.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		internal static void Load()
		{
			prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
		}
		static string Get(string key)
		{
			if (prefs == null) Load();
			string v;
			return prefs.TryGetValue(key, out v) ? v : null;
		}
		static void Set(string key, string value)
		{
			if (prefs == null) Load();
			prefs[key] = value;
			File.WriteAllText(file, JsonSerializer.Serialize(prefs));
		}
		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key); return v == null ? defaultValue : int.Parse(v); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	/// The game's Android activity and the Java objects it hands out.
	public class AndroidJavaObject
	{
		/// What the billing stand-in answers: unpaid, unless a test's own call sets another answer.
		public static string PayAnswer = "buyFailed";
		protected string kind;
		public AndroidJavaObject(string kind) { this.kind = kind; }

		/// <summary>
		/// These give fixed values, not Java fields as in Unity: currentActivity gives a new
		/// activity object, and Get answers versionCode or "1.0".
		/// </summary>
		public T GetStatic<T>(string field)
		{
			object v = field == "currentActivity" ? new AndroidJavaObject("activity") : (object)64;
			return (T)v;
		}
		public T Get<T>(string field)
		{
			object v = field == "versionCode" ? (object)3 : "1.0";
			return (T)v;
		}
		public T Call<T>(string method, params object[] args)
		{
			object v = method == "toString" ? "com.example.game" : (object)new AndroidJavaObject(method);
			return (T)v;
		}
		/// <summary>
		/// TelecomPay makes no payment and, on the next frame, sends PayAnswer with the third
		/// argument to the object named Message, where Unity would call the Java method.
		/// </summary>
		public void Call(string method, params object[] args)
		{
			Debug.Log("Android: " + method + " " + string.Join(",", args));
			if (method == "exitGame") Application.Quit();
			if (method == "TelecomPay")
			{
				string answer = PayAnswer, product = (string)args[2];
				PlayerLoop.later.Add(() => GameObject.Find("Message").SendMessage(answer, product));
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
