/*
 * Stands in for the Unity engine's value types and helpers: vectors, rectangles, matrices, colours,
 * Mathf, Random, Time and Screen.
 */
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta || distance == 0) {
				return target;
			}
			float f = maxDistanceDelta / distance;
			return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
		}

		/// <summary>
		/// This prints "1 2.5 0", which differs from Unity's parenthesised, comma-separated form.
		/// </summary>
		public override string ToString() { return x.ToString("0.##") + " " + y.ToString("0.##") + " " + z.ToString("0.##"); }
	}

	// The scripts only pass the identity rotation.
	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	// Scale and translation; the scripts build it only from a position and a scale.
	public struct Matrix4x4 {
		Vector3 translation, scale;
		public static Matrix4x4 identity { get { return TRS(Vector3.zero, Quaternion.identity, Vector3.one); } }
		/// <summary>
		/// The rotation is ignored, whereas Unity's TRS applies it.
		/// </summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { translation = pos, scale = s }; }
		public Vector3 MultiplyPoint(Vector3 p) { return new Vector3(p.x * scale.x + translation.x, p.y * scale.y + translation.y, p.z * scale.z + translation.z); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return x + " " + y + " " + width + " " + height; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public static class Mathf {
		public static float SmoothStep(float from, float to, float t) {
			t = Math.Clamp(t, 0f, 1f);
			t = t * t * (3f - 2f * t);
			return from + (to - from) * t;
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();
		public static int seed { set { generator = new System.Random(value); } }
		// The maximum is left out.
		public static int Range(int min, int max) { return min < max ? generator.Next(min, max) : min; }
	}

	// 60 frames a second; time and deltaTime follow timeScale.
	public static class Time {
		internal const float frameTime = 1f / 60;
		internal static double now;
		public static float timeScale = 1;
		/// <summary>
		/// The frame step is fixed at 1/60 s times timeScale, whereas Unity measures each frame: a
		/// timeScale of 0.5 gives 1/120. realtime always advances by 1/60.
		/// </summary>
		public static float deltaTime { get { return frameTime * timeScale; } }
		public static float time { get { return (float)now; } }
		internal static double realtime;
		internal static void Advance() {
			now += deltaTime;
			realtime += frameTime;
		}
	}

	public struct Resolution {
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Screen {
		public static int width = 400;
		public static int height = 683;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}
}
