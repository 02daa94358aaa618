// Stand-in for the Unity player loop: Awake/Start/Update, coroutines, invokes, Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator e; public object wait; public float until; public int frame; }
		internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Action> later = new List<Action>();
		internal static int building, frameCount;
		static float fixedTime;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// Exceptions thrown by the game's scripts, logged as Unity logs them.
		public static List<Exception> Errors = new List<Exception>();
		public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }

		/// One frame of dt seconds, scaled by Time.timeScale for the game.
		public static void Frame(float dt = 1f / 60f)
		{
			frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Action a in Take(later)) Guard(a);
			List<Behaviour> all = Behaviours();
			foreach (Behaviour b in all)
				if (Live(b, false) && !b.started) { b.started = true; Call(b, "Start"); }
			for (fixedTime += Time.deltaTime; fixedTime >= 0.02f; fixedTime -= 0.02f)
				Each(all, "FixedUpdate");
			Each(all, "Update");
			foreach (Invocation i in invokes.ToArray())
			{
				while (invokes.Contains(i) && i.at <= Time.time && i.owner != null)
				{
					if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
					Call(i.owner, i.method);
				}
				if (i.owner == null) invokes.Remove(i);
			}
			RunRoutines(false);
			Each(all, "LateUpdate");
			RunRoutines(true);
			while (destroyQueue.Count > 0)
				foreach (Object o in Take(destroyQueue)) Kill(o);
		}

		static List<T> Take<T>(List<T> list) { List<T> l = new List<T>(list); list.Clear(); return l; }
		static bool Live(Behaviour b, bool started) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && (b.started || !started); }
		static void Each(List<Behaviour> all, string method) { foreach (Behaviour b in all) if (Live(b, true)) Call(b, method); }
		static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject r in roots.ToArray()) Collect(r.transform, list);
			return list;
		}
		static void Collect(Transform t, List<Behaviour> list)
		{
			if (!t.gameObject.active) return;
			list.AddRange(t.gameObject.components.OfType<Behaviour>());
			foreach (Transform c in t.children.ToArray()) Collect(c, list);
		}

		internal static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Errors.Add(e);
				Console.WriteLine("Exception: " + e);
			}
		}

		/// Calls a method by name (any visibility, base classes too) with no argument or one.
		internal static object Call(Component c, string name, object arg = null)
		{
			string key = c.GetType().FullName + "." + name + (arg == null);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1)
						.OrderBy(x => x.GetParameters().Length == (arg == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
				methods[key] = m;
			}
			if (m == null) return null;
			object result = null;
			Guard(() => result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg }));
			return result;
		}

		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (!c.awoken && !c.destroyed) { c.awoken = true; Call(c, "Awake"); }
			foreach (Transform t in go.transform.children.ToArray()) Wake(t.gameObject);
		}

		internal static object StartCoroutine(MonoBehaviour owner, IEnumerator e)
		{
			if (e == null) return null;
			Routine r = new Routine { owner = owner, e = e };
			routines.Add(r);
			Step(r);
			return r;
		}
		static void Step(Routine r)
		{
			bool more = false;
			Guard(() => more = r.e.MoveNext());
			r.frame = frameCount;
			r.wait = more ? r.e.Current : null;
			if (!more) { routines.Remove(r); return; }
			WaitForSeconds w = r.wait as WaitForSeconds;
			if (w != null) r.until = Time.time + w.seconds;
		}
		static void RunRoutines(bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r)) continue;
				if (r.owner == null || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if ((r.wait is WaitForEndOfFrame) != endOfFrame) continue;
				if (!endOfFrame && r.frame == frameCount) continue;
				if (r.wait is WaitForSeconds && Time.time < r.until) continue;
				// A routine waiting on a WWW blocks the whole frame until the request ends or 15
				// seconds pass, whereas Unity keeps running frames and resumes it once isDone.
				WWW www = r.wait as WWW;
				if (www != null) www.Wait();
				Step(r);
			}
		}

		/// <summary>
		/// Only OnDestroy is called here, while Unity sends OnDisable first to active, enabled
		/// behaviours.
		/// </summary>
		static void Kill(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				if (c.awoken) Call(c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				if (c.awoken) Call(c, "OnDestroy");
				c.destroyed = true;
			}
			go.destroyed = true;
			go.transform.SetParent(null);
			roots.Remove(go);
		}

		/// Copies a whole tree: public fields are copied, and references into the tree point at the copies.
		internal static Object Clone(Object original)
		{
			GameObject src = (original as GameObject) ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			building++;
			GameObject copy = Copy(src, map);
			building--;
			foreach (KeyValuePair<Object, Object> p in map)
			{
				if (!(p.Key is Component) || p.Key is Transform) continue;
				for (Type t = p.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
						object v = f.GetValue(p.Key);
						Object o = v as Object, m;
						if ((object)o != null && map.TryGetValue(o, out m)) v = m;
						f.SetValue(p.Value, v);
					}
			}
			foreach (Object o in map.Values) { GameObject g = o as GameObject; if ((object)g != null) g.isPrefab = false; }
			roots.Add(copy);
			Wake(copy);
			Object result;
			return map.TryGetValue(original, out result) ? result : copy;
		}
		static GameObject Copy(GameObject s, Dictionary<Object, Object> map)
		{
			GameObject d = new GameObject(s.name);
			d.active = s.active;
			map[s] = d;
			map[s.transform] = d.transform;
			d.transform.localPosition = s.transform.localPosition;
			d.transform.localScale = s.transform.localScale;
			foreach (Component c in s.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.go = d;
				d.components.Add(n);
				map[c] = n;
			}
			foreach (Transform t in s.transform.children) Copy(t.gameObject, map).transform.SetParent(d.transform);
			return d;
		}

		internal static Transform FindActive(Transform t, string name, bool below = false)
		{
			if (!t.gameObject.active) return null;
			if (!below && t.name == name) return t;
			foreach (Transform c in t.children.ToArray())
			{
				Transform f = FindActive(c, name);
				if (f != null) return f;
			}
			return null;
		}

		/// Clears the scene and the clock, as a fresh start of the player does.
		public static void Reset()
		{
			foreach (GameObject g in roots.ToArray()) Kill(g);
			roots.Clear(); routines.Clear(); invokes.Clear(); later.Clear(); destroyQueue.Clear(); Errors.Clear();
			Time.time = 0; Time.timeScale = 1; fixedTime = 0;
			Resources.cache.Clear();
			PlayerPrefs.Load();
			Application.quit = false;
		}
	}
}
