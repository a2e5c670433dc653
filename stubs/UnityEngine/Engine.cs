/*
 * Stands in for the Unity engine's player loop: scenes registered by the host and built in code,
 * the frame loop (Awake, Start, OnMouseDown, Update, Invoke and coroutines, OnGUI), and the writer
 * that gets a line for what the engine would show or play.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static TextWriter Out = Console.Out;
		public static bool quit;
		public static string scene;
		public static List<GameObject> objects = new List<GameObject>();
		internal static string pendingLevel;
		static bool loading;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		class Task { internal MonoBehaviour owner; internal IEnumerator routine; internal double due; }
		static List<Task> tasks = new List<Task>();

		public static void Register(string name, Action build) {
			scenes[name] = build;
		}

		// Destroys the loaded scene's objects, builds the one registered under name and wakes it.
		public static void Load(string name) {
			foreach (GameObject o in objects) {
				o.isDestroyed = true;
			}
			objects = new List<GameObject>();
			tasks = new List<Task>();
			loading = true;
			scenes[name]();
			loading = false;
			scene = name;
			Out.WriteLine("level " + name);
			Wake();
		}

		// Awake for the scripts of active objects that have not had it yet.
		internal static void Wake() {
			if (loading) {
				return;
			}
			foreach (MonoBehaviour b in Scripts()) {
				if (!b.awoken) {
					b.awoken = true;
					Send(b, "Awake");
				}
			}
		}

		public static void Frame() {
			Time.Advance();
			foreach (MonoBehaviour b in Scripts()) {
				if (!b.started) {
					b.started = true;
					Send(b, "Start");
				}
			}
			if (Input.GetMouseButtonDown(0) && Camera.main != null) {
				RaycastHit2D hit = Physics2D.GetRayIntersection(Camera.main.ScreenPointToRay(Input.mousePosition));
				if (hit.collider != null) {
					foreach (MonoBehaviour b in hit.collider.GetComponents<MonoBehaviour>()) {
						Send(b, "OnMouseDown");
					}
				}
			}
			foreach (MonoBehaviour b in Scripts()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) {
					Send(b, "Update");
				}
			}
			foreach (Task t in tasks.ToArray()) {
				if (t.due <= Time.now && !t.owner.destroyed && tasks.Remove(t)) {
					Step(t);
				}
			}
			GUI.BeginFrame();
			foreach (MonoBehaviour b in Scripts()) {
				if (b.enabled && b.gameObject.activeInHierarchy) {
					Send(b, "OnGUI");
				}
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray()) {
				if (o.activeInHierarchy) {
					found.AddRange(o.GetComponents<MonoBehaviour>());
				}
			}
			return found;
		}

		// delay < 0 runs the routine at once up to its first yield, as StartCoroutine does.
		internal static void Schedule(MonoBehaviour owner, IEnumerator routine, float delay) {
			Task t = new Task { owner = owner, routine = routine, due = Time.now + delay };
			if (delay < 0) {
				Step(t);
			} else {
				tasks.Add(t);
			}
		}

		static void Step(Task t) {
			try {
				if (!t.routine.MoveNext()) {
					return;
				}
			} catch (Exception e) {
				Report(t.owner, e);
				return;
			}
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.due = Time.now + (wait == null ? 0 : wait.seconds);
			tasks.Add(t);
		}

		internal static IEnumerator Run(MonoBehaviour b, string method) {
			Send(b, method);
			yield break;
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// Calls a script's message method by name, public or not, as the engine does.
		internal static void Send(MonoBehaviour b, string method) {
			Type type = b.GetType();
			string key = type.FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				m = methods[key] = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			}
			if (m == null) {
				return;
			}
			try {
				m.Invoke(b, null);
			} catch (TargetInvocationException e) {
				Report(b, e.InnerException);
			}
		}

		// Like the engine's console, an exception in a script is reported and the frame goes on.
		static void Report(MonoBehaviour b, Exception e) {
			Out.WriteLine("error " + b.GetType().Name + " on " + b.name + ": " + e.GetType().Name + ": " + e.Message);
		}
	}
}
