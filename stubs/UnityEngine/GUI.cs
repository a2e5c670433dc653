/*
 * Stands in for the Unity engine's immediate-mode GUI. Nothing is drawn: each control of a frame is
 * kept with its screen rect (origin at the top left) and text for the host to print. A click inside
 * a text field focuses it; text the host types replaces the focused field's text.
 */
using System.Collections.Generic;

namespace UnityEngine {

	public class GUIStyleState {
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin {
		public GUIStyle textField = new GUIStyle();
		public GUIStyle box = new GUIStyle();
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin = new GUISkin();
		public static string typed;
		public static List<string> controls = new List<string>();
		static Rect? focus;

		internal static void BeginFrame() {
			controls = new List<string>();
			if (Input.GetMouseButtonDown(0)) {
				focus = null;
			}
		}

		// Each control fills its area, taken through the matrix to the screen.
		internal static Rect ToScreen(Rect area) {
			Vector3 from = matrix.MultiplyPoint(new Vector3(area.x, area.y, 0));
			Vector3 to = matrix.MultiplyPoint(new Vector3(area.x + area.width, area.y + area.height, 0));
			return new Rect(from.x, from.y, to.x - from.x, to.y - from.y);
		}

		internal static void Keep(string kind, Rect r, string text) {
			string line = kind + " " + r + " " + text;
			if (!controls.Contains(line)) {
				controls.Add(line);
			}
		}

		internal static string TextField(Rect area, string text, int maxLength) {
			Rect r = ToScreen(area);
			if (Input.GetMouseButtonDown(0) && r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))) {
				focus = r;
			}
			if (typed != null && focus.Equals(r)) {
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			}
			Keep("textfield", r, text);
			return text;
		}
	}

	public static class GUILayout {
		static Rect area;
		public static void BeginArea(Rect screenRect) { area = screenRect; }
		public static void EndArea() { }
		public static void Box(string text) { GUI.Keep("box", GUI.ToScreen(area), text); }
		public static string TextField(string text, int maxLength) { return GUI.TextField(area, text, maxLength); }
	}
}
