// Stand-in for the Unity 4 engine (UnityEngine), not the engine itself: the clock, input, saved
// settings, levels and the frame loop that the host drives. One static scene, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;

		public Touch(TouchPhase phase, Vector2 position)
		{
			this.phase = phase;
			this.position = position;
		}
	}

	public static class Input
	{
		static Touch[] current = new Touch[0];

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }

		public static int touchCount { get { return current.Length; } }

		public static Touch GetTouch(int index)
		{
			return current[index];
		}

		/// <summary>
		/// Host side: the touches of the next frame; they are cleared after it.
		/// </summary>
		public static void SetTouches(params Touch[] touches)
		{
			current = touches;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Screen
	{
		public static int height = 768;
	}

	/// <summary>
	/// Kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return saved.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
		}

		public static void DeleteAll()
		{
			saved.Clear();
		}
	}

	public static class Application
	{
		internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string pending;

		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Host side: the last URL opened; nothing is opened.
		/// </summary>
		public static string openedURL { get; private set; }

		/// <summary>
		/// At the end of the frame the scene is emptied and the level's builder builds it.
		/// </summary>
		public static void LoadLevel(string name)
		{
			pending = name;
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
		}

		/// <summary>
		/// Host side: what builds the level of that name, as Unity's scene file would.
		/// </summary>
		public static void RegisterLevel(string name, Action build)
		{
			levels[name] = build;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The Android host is not here: the static field comes back as an object, and Call keeps the
	/// method's name for the host to read and does nothing else. It counts the references made and
	/// not yet disposed, for the host to read.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<string> calls = new List<string>();
		public static int open;

		public AndroidJavaObject()
		{
			open++;
		}

		public void Call(string methodName, params object[] args)
		{
			calls.Add(methodName);
		}

		public void Dispose()
		{
			open--;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject();
		}
	}

	/// <summary>
	/// Host side: runs frames as Unity's player loop does, and empties the scene.
	/// </summary>
	public static class Host
	{
		internal sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static int frame;
		static double clock;

		/// <summary>
		/// The objects in the scene, in the order they were made.
		/// </summary>
		public static IList<GameObject> scene { get { return objects.AsReadOnly(); } }

		/// <summary>
		/// One frame: Start before each behaviour's first Update, then the Updates in the order the
		/// objects were made, coroutines, animations, triggers, and what was destroyed goes.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			frame++;
			clock += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = (float)clock;
			List<GameObject> scene = objects.ToList();
			foreach (Animation clips in Active<Animation>()) clips.Wake();
			foreach (GameObject part in scene)
			{
				foreach (MonoBehaviour behaviour in part.components.OfType<MonoBehaviour>().ToList())
				{
					if (!part.active || behaviour.started) continue;
					behaviour.started = true;
					behaviour.Receive("Start");
				}
			}
			foreach (GameObject part in scene)
			{
				foreach (MonoBehaviour behaviour in part.components.OfType<MonoBehaviour>().ToList()) if (part.active && behaviour.started) behaviour.Receive("Update");
			}
			foreach (Routine routine in routines.ToList())
			{
				if (frame < routine.frame || clock < routine.until - 0.000001) continue;
				routines.Remove(routine);
				Resume(routine);
			}
			foreach (Animation clips in Active<Animation>()) clips.Advance(deltaTime);
			Triggers();
			foreach (GameObject part in doomed.ToList())
			{
				part.transform.parent = null;
				foreach (GameObject piece in part.Tree())
				{
					piece.destroyed = true;
					objects.Remove(piece);
				}
			}
			doomed.Clear();
			Input.SetTouches();
			if (Application.pending == null) return;
			string level = Application.pending;
			Empty();
			Application.loadedLevelName = level;
			Application.levels[level]();
		}

		/// <summary>
		/// Empties the scene and sets the clock back, so that a test starts from nothing.
		/// </summary>
		public static void Clear()
		{
			Empty();
			clock = 0;
			Time.time = 0;
			Input.SetTouches();
		}

		static void Empty()
		{
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			touching.Clear();
			Application.pending = null;
		}

		internal static IEnumerable<T> Active<T>() where T : Component
		{
			return objects.Where(part => part.active).SelectMany(part => part.components.OfType<T>()).ToList();
		}

		internal static void Resume(Routine routine)
		{
			if (routine.owner.gameObject.destroyed || !routine.body.MoveNext()) return;
			var wait = routine.body.Current as WaitForSeconds;
			routine.frame = frame + 1;
			routine.until = wait == null ? 0 : clock + wait.seconds;
			routines.Add(routine);
		}

		/// <summary>
		/// Pairs of active colliders, one of them on an object with a Rigidbody, get OnTriggerEnter
		/// on the frame their boxes start to overlap and OnTriggerExit on the frame they stop.
		/// </summary>
		static void Triggers()
		{
			List<Collider> boxes = Active<Collider>().ToList();
			var now = new HashSet<Tuple<Collider, Collider>>();
			foreach (Collider body in boxes.Where(box => box.gameObject.GetComponent<Rigidbody>() != null))
			{
				foreach (Collider other in boxes)
				{
					if (other != body && !now.Contains(Tuple.Create(other, body)) && body.Overlaps(other)) now.Add(Tuple.Create(body, other));
				}
			}
			foreach (Tuple<Collider, Collider> pair in now.Where(pair => !touching.Contains(pair)))
			{
				pair.Item1.gameObject.Send("OnTriggerEnter", pair.Item2);
				pair.Item2.gameObject.Send("OnTriggerEnter", pair.Item1);
			}
			foreach (Tuple<Collider, Collider> pair in touching.Where(pair => !now.Contains(pair) && boxes.Contains(pair.Item1) && boxes.Contains(pair.Item2)))
			{
				pair.Item1.gameObject.Send("OnTriggerExit", pair.Item2);
				pair.Item2.gameObject.Send("OnTriggerExit", pair.Item1);
			}
			touching = now;
		}
	}
}
