// Stand-in for Unity's Resources folder: prefab layouts, text assets, textures and audio clips,
// read from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string name)
		{
			Object o;
			if (cache.TryGetValue(name, out o)) return o;
			string p = Path.Combine(folder, name);
			if (File.Exists(p + ".prefab")) o = Prefab.Parse(File.ReadAllLines(p + ".prefab"));
			else if (File.Exists(p + ".png")) o = new Texture2D(File.ReadAllBytes(p + ".png"));
			else if (File.Exists(p + ".wav")) o = new AudioClip();
			else if (File.Exists(p + ".csv")) o = new TextAsset { text = File.ReadAllText(p + ".csv") };
			else if (File.Exists(p + ".txt")) o = new TextAsset { text = File.ReadAllText(p + ".txt") };
			if ((object)o != null && !(o is GameObject)) o.name = name;
			return cache[name] = o;
		}
	}

	/// A prefab layout: one object a line, two spaces of indent a level, "-" before an inactive one,
	/// then component type names, each followed by its field=value settings.
	static class Prefab
	{
		static Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static GameObject Parse(string[] lines)
		{
			PlayerLoop.building++;
			List<GameObject> stack = new List<GameObject>();
			List<KeyValuePair<Component, string>> settings = new List<KeyValuePair<Component, string>>();
			List<Component> all = new List<Component>();
			foreach (string line in lines)
			{
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
				int level = (line.Length - line.TrimStart().Length) / 2;
				string[] parts = line.Trim().Split(new[] { ':' }, 2);
				string name = parts[0].Trim();
				GameObject go = new GameObject(name.TrimStart('-'));
				go.active = !name.StartsWith("-");
				if (level > 0) go.transform.SetParent(stack[level - 1].transform);
				if (stack.Count > level) stack.RemoveRange(level, stack.Count - level);
				stack.Add(go);
				Component last = null;
				foreach (string token in (parts.Length > 1 ? parts[1] : "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
				{
					if (token.Contains("=")) { settings.Add(new KeyValuePair<Component, string>(last, token)); continue; }
					last = go.AddComponent(Find(token));
					all.Add(last);
				}
			}
			foreach (KeyValuePair<Component, string> s in settings)
			{
				string[] kv = s.Value.Split(new[] { '=' }, 2);
				FieldInfo f = s.Key.GetType().GetField(kv[0]);
				f.SetValue(s.Key, Convert(f.FieldType, kv[1], s.Key.transform));
			}
			// Reference fields left empty are wired to the descendant with the field's name.
			foreach (Component c in all)
				foreach (FieldInfo f in c.GetType().GetFields())
					if (typeof(Object).IsAssignableFrom(f.FieldType) && (object)f.GetValue(c) == null)
						f.SetValue(c, Convert(f.FieldType, f.Name, c.transform));
			PlayerLoop.building--;
			return stack[0];
		}

		static Type Find(string name)
		{
			Type t;
			if (!types.TryGetValue(name, out t))
				types[name] = t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
					.First(x => (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x));
			return t;
		}

		static object Convert(Type type, string value, Transform from)
		{
			if (typeof(Object).IsAssignableFrom(type))
			{
				Transform t = from;
				foreach (string part in value.Split('/'))
					t = t == null ? null : Below(t, part);
				if (t == null) return null;
				return type == typeof(GameObject) ? (object)t.gameObject : t.gameObject.GetComponent(type);
			}
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type == typeof(Vector3))
			{
				float[] v = value.Split(',').Select(float.Parse).ToArray();
				return new Vector3(v[0], v[1], v[2]);
			}
			if (type == typeof(int[])) return value.Split(',').Select(int.Parse).ToArray();
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		static Transform Below(Transform t, string name)
		{
			foreach (Transform c in t.children)
			{
				if (c.name == name) return c;
				Transform f = Below(c, name);
				if (f != null) return f;
			}
			return null;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>
	/// The clip holds no samples or length, unlike Unity's, which holds the loaded audio.
	/// </summary>
	public class AudioClip : Object { }

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		public int width, height;
		byte[] pixels;

		/// <summary>
		/// The format and mipmap arguments are ignored, so pixels are always four bytes each, while
		/// Unity sizes and stores the texture by its format.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGB24, bool mipmap = false)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}
		/// A PNG file's texture; its size comes from the header, its pixels are blank.
		internal Texture2D(byte[] png) : this(ReadSize(png, 16), ReadSize(png, 20)) { }
		static int ReadSize(byte[] png, int at)
		{
			return png.Length < at + 4 ? 1 : png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3];
		}

		/// Reads the screen, which this player never draws: blank.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			Array.Clear(pixels, 0, pixels.Length);
		}
		/// <summary>
		/// Compress does nothing here, while Unity's compresses the texture in memory.
		/// </summary>
		public void Compress(bool highQuality) { }

		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			for (int y = 0; y < height; y++)
			{
				raw.WriteByte(0);
				raw.Write(pixels, y * width * 4, width * 4);
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			Put(header, 0, width);
			Put(header, 4, height);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Put(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] b = new byte[data.Length + 12];
			Put(b, 0, data.Length);
			Encoding.ASCII.GetBytes(type).CopyTo(b, 4);
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < data.Length + 8; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			Put(b, data.Length + 8, (int)~crc);
			s.Write(b, 0, b.Length);
		}
	}
}
