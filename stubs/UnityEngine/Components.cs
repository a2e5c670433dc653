/*
 * Stands in for the Unity engine's components: renderers, 2D box colliders and ray hits, the
 * animator, audio and the orthographic camera. Nothing is drawn or played: what would be heard goes
 * to Engine.Out as a line.
 */
using System.Collections.Generic;

namespace UnityEngine {

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics2D {
		// Of the enabled boxes on active objects that hold the ray's point, the nearest the camera.
		public static RaycastHit2D GetRayIntersection(Ray ray) {
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject o in Engine.objects) {
				Collider2D c = o.collider2D;
				Vector3 p = o.transform.position;
				if (c != null && c.enabled && o.activeInHierarchy
				    && new Rect(p.x - c.size.x / 2, p.y - c.size.y / 2, c.size.x, c.size.y).Contains(ray.origin)
				    && (hit.collider == null || p.z < hit.transform.position.z)) {
					hit.collider = c;
				}
			}
			return hit;
		}
	}

	// Keeps what the scripts set, for the host to show.
	public class Animator : Behaviour {
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public readonly List<string> triggers = new List<string>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		bool playing;
		double startTime;

		// A clip stops by itself once its length has played.
		public bool isPlaying { get { return playing && Time.realtime - startTime < clip.length; } }

		public void Play() {
			playing = true;
			startTime = Time.realtime;
			Engine.Out.WriteLine("music " + clip.name);
		}

		public void Stop() {
			if (isPlaying) {
				Engine.Out.WriteLine("music stop " + clip.name);
			}
			playing = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Engine.Out.WriteLine("sound " + clip.name);
		}
	}

	// Orthographic, looking along z; screen pixels have their origin at the bottom left.
	public class Camera : Behaviour {
		public bool orthographic = true;
		public float orthographicSize = 5;
		float? setAspect;
		public float aspect { get { return setAspect ?? (float)Screen.width / Screen.height; } set { setAspect = value; } }

		public static Camera main {
			get {
				foreach (GameObject o in Engine.objects) {
					if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null) {
						return o.GetComponent<Camera>();
					}
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 point) {
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (2 * point.x / Screen.width - 1) * orthographicSize * aspect,
			                           c.y + (2 * point.y / Screen.height - 1) * orthographicSize, c.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1) * Screen.width / 2,
			                   ((p.y - c.y) / orthographicSize + 1) * Screen.height / 2, p.z - c.z);
		}
	}
}
