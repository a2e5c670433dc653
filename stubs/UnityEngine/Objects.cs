/*
 * Stands in for the Unity engine: objects, game objects and their components. Not the engine, only
 * what the game's scripts and the example host call.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool destroyed { get { return false; } }

		static bool Gone(Object o) { return (object)o == null || o.destroyed; }
		// As in the engine, an object destroyed with its scene compares equal to null.
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class Sprite : Object { public Sprite(string name) { this.name = name; } }
	public class Texture2D : Object { public Texture2D(string name) { this.name = name; } }
	public class AudioClip : Object {
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		bool active = true;
		internal bool isDestroyed;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal override bool destroyed { get { return isDestroyed; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !isDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		/// <summary>
		/// Only Awake is sent when an object turns on. Unlike Unity, no OnEnable or OnDisable is
		/// ever called.
		/// </summary>
		public void SetActive(bool value) {
			active = value;
			if (value) {
				Engine.Wake();
			}
		}

		/// <summary>
		/// While Engine.Load builds a scene, Awake is held back until the whole scene exists.
		/// Unity, by contrast, wakes a component added to an active object at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Wake();
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T) {
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T) {
					found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}

		// Finds an active object of the loaded scene only.
		public static GameObject Find(string name) {
			foreach (GameObject o in Engine.objects) {
				if (o.name == name && o.activeInHierarchy) {
					return o;
				}
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool destroyed { get { return gameObject.isDestroyed; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
	}

	public class Transform : Component {
		/// <summary>
		/// These are plain fields, so a child does not move with its parent as it would in Unity.
		/// </summary>
		public Vector3 position;
		public Transform parent;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) {
			Engine.Schedule(this, Engine.Run(this, methodName), time);
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Schedule(this, routine, -1);
		}
	}

	public class YieldInstruction {
	}

	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
