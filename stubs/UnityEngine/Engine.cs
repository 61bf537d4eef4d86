// Stand-in for the Unity engine: the frame loop, coroutines and the engine's services that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// What Unity's player does each frame; the program that plays the engine's part calls it.
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resumeAt;
			public int frame;
			public bool stopped;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static double time;
		static int frame;

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			frame++;
			List<MonoBehaviour> running = Running();
			foreach (MonoBehaviour b in running)
				if (!b.started && Runs(b))
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in running)
				if (b.started && Runs(b))
					Send(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.stopped || !Runs(r.owner.gameObject))
					Stop(r);
				else if (r.frame < frame && time >= r.resumeAt)
					Step(r);
			Input.touches = new Touch[0];
			Input.keys.Clear();
		}

		// Empties the scene, the coroutines, PlayerPrefs and the clock.
		public static void Reset()
		{
			scene.Clear();
			routines.Clear();
			PlayerPrefs.values.Clear();
			time = 0;
			frame = 0;
			Time.deltaTime = 0;
			Input.touches = new Touch[0];
			Input.keys.Clear();
		}

		// Takes an object and its children out of the scene, as a prefab that is only instantiated.
		public static GameObject Prefab(GameObject go)
		{
			Remove(go);
			return go;
		}

		internal static void Remove(GameObject go)
		{
			foreach (GameObject part in go.Hierarchy())
			{
				part.inScene = false;
				scene.Remove(part);
			}
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject go in scene)
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						running.Add((MonoBehaviour)c);
			return running;
		}

		static bool Runs(MonoBehaviour b)
		{
			return b.enabled && Runs(b.gameObject);
		}

		static bool Runs(GameObject go)
		{
			return go.inScene && go.activeInHierarchy;
		}

		internal static void Send(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m;
			string key = b.GetType().FullName + "." + name;
			if (!messages.TryGetValue(key, out m))
				messages[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters().Length == args.Length)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		internal static void Stop(MonoBehaviour owner)
		{
			foreach (Routine r in routines.ToArray())
				if (r.owner == owner)
					Stop(r);
		}

		static void Stop(Routine r)
		{
			r.stopped = true;
			routines.Remove(r);
		}

		static void Step(Routine r)
		{
			if (!r.steps.MoveNext() || r.stopped)
			{
				Stop(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.resumeAt = time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Touches and held keys are set for one frame by the program that plays the engine's part.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	/// <summary>
	/// Only three keys exist in this stub; Unity's KeyCode covers the whole keyboard, mouse and
	/// joystick buttons.
	/// </summary>
	public enum KeyCode { A, B, C }

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Values here live only in memory and only as ints, unlike Unity's PlayerPrefs, which saves
	/// them to disk between sessions and also stores floats and strings.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		/// <summary>
		/// NextDouble never reaches 1, so max itself is never returned, unlike Unity, whose float
		/// Range includes max.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public class SerializeField : Attribute { }

	public class HideInInspector : Attribute { }
}
