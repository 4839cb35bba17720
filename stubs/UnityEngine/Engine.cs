// Stand-in for the Unity engine's player loop (not the engine): the scene, frames, messages, time,
// input, screen, level loading and log, with only what the game's scripts and the host example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side: it builds a level by name in levelBuilder, keeps prefabs out of the scene,
	/// and runs one frame a call.
	/// </summary>
	public static class Engine
	{
		public static Action<string> levelBuilder;
		public static bool quit;
		internal static string levelToLoad;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<Timed> invokes = new List<Timed>();
		static List<Timed> routines = new List<Timed>();
		static List<Component> asleep = new List<Component>();
		static bool loading;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal class Timed
		{
			public MonoBehaviour behaviour;
			public object what;
			public float due;
			public Timed(MonoBehaviour b, object w, float d) { behaviour = b; what = w; due = d; }
		}

		/// <summary>
		/// Takes the object and its children out of the scene: no frame, search or physics sees them.
		/// </summary>
		public static void Prefab(GameObject prefab)
		{
			prefab.inScene = false;
			objects.Remove(prefab);
			for (int i = 0; i < prefab.transform.childCount; i++)
				Prefab(prefab.transform.GetChild(i).gameObject);
		}

		public static void Load(string level)
		{
			foreach (GameObject o in objects.ToArray())
				Kill(o, false);
			objects.Clear();
			destroys.Clear();
			invokes.Clear();
			routines.Clear();
			Physics.touching.Clear();
			Application.loadedLevelName = level;
			loading = true;
			levelBuilder(level);
			loading = false;
			foreach (Component c in asleep.ToArray())
				if (c.gameObject.inScene)
					Call(c, "Awake");
			asleep.Clear();
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			for (List<MonoBehaviour> fresh; (fresh = Live().FindAll(b => !b.started)).Count > 0; )
				foreach (MonoBehaviour b in fresh)
				{
					b.started = true;
					IEnumerator routine = Call(b, "Start") as IEnumerator;
					if (routine != null)
						Resume(new Timed(b, routine, 0));
				}
			foreach (MonoBehaviour b in Live())
				Call(b, "FixedUpdate");
			Physics.Step();
			foreach (MonoBehaviour b in Live())
				if (b.started)
					Call(b, "Update");
			foreach (Timed t in Due(routines))
				Resume(t);
			foreach (Timed t in Due(invokes))
				Call(t.behaviour, (string)t.what);
			GUI.drawn.Clear();
			GUI.color = Color.white;
			foreach (MonoBehaviour b in Live())
				if (b.started)
					Call(b, "OnGUI");
			GUI.clicks.Clear();
			Input.EndFrame();
			foreach (var d in destroys.ToArray())
				if (d.Value <= Time.time)
				{
					destroys.Remove(d);
					Kill(d.Key, true);
				}
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
		}

		// Enabled behaviours of active scene objects, in creation order.
		static List<MonoBehaviour> Live()
		{
			var live = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (!o.destroyed)
					live.AddRange(Behaviours(o));
			return live;
		}

		// The enabled behaviours of an active object.
		static List<MonoBehaviour> Behaviours(GameObject o)
		{
			var found = new List<MonoBehaviour>();
			if (o.active)
				foreach (Component c in o.components)
					if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
						found.Add((MonoBehaviour)c);
			return found;
		}

		static List<Timed> Due(List<Timed> timers)
		{
			List<Timed> due = timers.FindAll(t => t.due <= Time.time || !t.behaviour);
			timers.RemoveAll(due.Contains);
			return due.FindAll(t => t.behaviour);
		}

		static void Resume(Timed routine)
		{
			var steps = (IEnumerator)routine.what;
			if (steps.MoveNext())
			{
				var wait = steps.Current as WaitForSeconds;
				routine.due = Time.time + (wait == null ? 0 : wait.seconds);
				routines.Add(routine);
			}
		}

		static void Kill(Object o, bool detach)
		{
			var g = o as GameObject;
			if ((object)g == null)
			{
				o.destroyed = true;
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			if (detach)
				g.transform.parent = null;
			for (int i = g.transform.childCount - 1; i >= 0; i--)
				Kill(g.transform.GetChild(i).gameObject, false);
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			objects.Remove(g);
		}

		internal static void Awake(Component c)
		{
			if (loading)
				asleep.Add(c);
			else if (c.gameObject.inScene)
				Call(c, "Awake");
		}

		// Calls the named method on every enabled behaviour of an active object, with the value if it takes one.
		internal static void Send(GameObject o, string method, object value)
		{
			foreach (MonoBehaviour b in Behaviours(o))
				Call(b, method, value);
		}

		static object Call(Component c, string name, object value = null)
		{
			MethodInfo m;
			string key = c.GetType().FullName + "." + name;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = Array.Find(c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), f => f.Name == name);
			if (m == null)
				return null;
			return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Each frame lasts a fixed 0.02 seconds.
	/// </summary>
	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
	}

	/// <summary>
	/// Keyboard and mouse: the host presses and releases buttons and keys and sets axes; a press is
	/// held until released, and "down" or "up" is true for one frame.
	/// </summary>
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void Press(string name) { if (held.Add(name)) down.Add(name); }
		public static void Release(string name) { if (held.Remove(name)) up.Add(name); }
		public static void SetAxis(string name, float value) { axes[name] = value; }

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}

		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static bool GetButtonUp(string name) { return up.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }

		public static float GetAxis(string name)
		{
			float value;
			return axes.TryGetValue(name, out value) ? value : 0;
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool lockCursor;
	}

	public static class Application
	{
		public static string loadedLevelName;

		// At the end of the frame the scene's objects go and the host builds the level.
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }

		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
