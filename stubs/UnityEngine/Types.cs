// Stand-in for Unity's value types and small engine services: Vector3, Quaternion, Color, Rect, Time,
// Random, Debug, Screen, Input, Camera, BoxCollider, ParticleEmitter, AudioSource.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDelta || m == 0 ? target : current + d * (maxDelta / m);
		}
		/// Critically damped spring, per axis, as Unity's SmoothDamp.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime)
		{
			float vx = velocity.x, vy = velocity.y, vz = velocity.z;
			Vector3 r = new Vector3(Damp(current.x, target.x, ref vx, smoothTime), Damp(current.y, target.y, ref vy, smoothTime), Damp(current.z, target.z, ref vz, smoothTime));
			velocity = new Vector3(vx, vy, vz);
			return r;
		}
		static float Damp(float current, float target, ref float v, float smoothTime)
		{
			float dt = Time.deltaTime;
			smoothTime = Math.Max(0.0001f, smoothTime);
			float omega = 2f / smoothTime, x = omega * dt;
			float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target, temp = (v + omega * change) * dt;
			v = (v - omega * temp) * exp;
			float output = target + (change + temp) * exp;
			if ((target - current > 0f) == (output > target)) { output = target; v = 0; }
			return output;
		}
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect && this == (Rect)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ height.GetHashCode(); }
		public override string ToString() { return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")"; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// A plain writable field here, set from outside, whereas Unity's Time.deltaTime and
		/// Time.time are read-only properties that the engine updates each frame.
		/// </summary>
		public static float deltaTime;
		public static float time;
	}

	public static class Random
	{
		static System.Random rnd = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : rnd.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so this stub never returns max, unlike Unity, whose float
		/// Range includes both ends.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rnd.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		/// The key that is down in this frame (the player sets it for one frame).
		public static KeyCode keyDown;
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public class Camera : Behaviour
	{
		static Camera mMain;
		/// <summary>
		/// Gives the first Camera whose Awake ran, tagged or not, unlike Unity, which returns the
		/// first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return mMain; } }
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1f;
		void Awake() { if (mMain == null) mMain = this; }
		/// Orthographic: the camera's view spans orthographicSize above and below its position.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float unit = Screen.height * rect.height / (2f * orthographicSize);
			return new Vector3(Screen.width * (rect.x + rect.width / 2f) + (p.x - c.x) * unit,
				Screen.height * (rect.y + rect.height / 2f) + (p.y - c.y) * unit, p.z - c.z);
		}
	}

	public class BoxCollider : Behaviour { }

	public class ParticleEmitter : Behaviour
	{
		public bool emit = true;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		/// The clip last played, for whoever listens.
		public AudioClip clip;
		/// <summary>
		/// Plays no sound and only records the clip in clip, ignoring volumeScale, whereas Unity's
		/// PlayOneShot plays the clip at that volume scale and leaves clip unchanged.
		/// </summary>
		public void PlayOneShot(AudioClip c, float volumeScale) { if (!mute && c != null) clip = c; }
	}
}

namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }
}

namespace UnityEngine
{
	public static class Mathf
	{
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
	}
}
