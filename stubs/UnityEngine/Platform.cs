/*
 * Stands in for the Unity engine's input, application, settings and Android bridge. The host sets
 * the input and the platform; PlayerPrefs is kept in the file the host names; AndroidJavaObject
 * stands in for the Android ad plug-in, keeps its class name and shows no ads.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public enum KeyCode { Escape, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6 }

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		// True only in the frame of the press.
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKey(string name) { return held.Contains((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void OpenURL(string url) { Engine.Out.WriteLine("url " + url); }

		public static void Quit() {
			Engine.quit = true;
			Engine.Out.WriteLine("quit");
		}
	}

	// Lines of key=value in the file at path, read on first use and written on each change.
	public static class PlayerPrefs {
		public static string path = "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values() {
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(path)) {
					foreach (string line in File.ReadAllLines(path)) {
						string[] pair = line.Split('=');
						values[pair[0]] = int.Parse(pair[1]);
					}
				}
			}
			return values;
		}

		public static void Reload() { values = null; }

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Values()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values) {
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(path, lines);
		}
	}

	public class AndroidJavaObject {
		public readonly string className;

		public AndroidJavaObject(string className, params object[] args) {
			this.className = className;
			Engine.Out.WriteLine("java " + className);
		}
	}
}
