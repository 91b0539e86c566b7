/*
 * Stand-in for Unity's runtime services: Time, Input, Screen, SystemInfo, PlayerPrefs (kept in
 * memory, saved to PlayerPrefs.txt in the working directory), Application, Debug and Resources.
 * The host sets the clock, the screen, the device and the input through Engine and these fields.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Time {
		public static float time, deltaTime, timeSinceLevelLoad, realtimeSinceStartup;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape, Space, Return }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch (int index) { return Engine.touches[index]; }
		public static Vector3 mousePosition { get { return Engine.MousePosition; } }
		public static bool GetMouseButtonDown (int button) { return Engine.mouseDown[button]; }
		public static bool GetMouseButtonUp (int button) { return Engine.mouseUp[button]; }

		public static float GetAxis (string axisName) {
			float value;
			return Engine.Axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static bool GetKey (KeyCode key) { return Engine.Keys.Contains(key); }
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo {
		public static DeviceType deviceType = DeviceType.Desktop;
	}

	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object>();
					if (File.Exists(FileName)) {
						foreach (string line in File.ReadAllLines(FileName)) {
							string[] parts = line.Split('\t');
							if (parts.Length == 3) values[parts[0]] = parts[1] == "i" ? (object)int.Parse(parts[2]) : parts[2];
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey (string key) { return Values.ContainsKey(key); }
		public static void SetInt (string key, int value) { Values[key] = value; }
		public static void SetString (string key, string value) { Values[key] = value; }

		public static int GetInt (string key) {
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString (string key) {
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void DeleteAll () { Values.Clear(); }

		public static void Save () {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values) {
				lines.Add(pair.Key + "\t" + (pair.Value is int ? "i" : "s") + "\t" + pair.Value);
			}
			File.WriteAllLines(FileName, lines);
		}
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }

		public static void Quit () { Engine.QuitRequested = true; }
	}

	public static class Debug {
		public static void Log (object message, Object context = null) {
			// A null message throws here, where Unity logs it as the text Null.
			Engine.Log.Add(message.ToString());
			Console.WriteLine(message);
		}
	}

	public static class Resources {
		// There are no assets to free.
		public static void UnloadUnusedAssets () {
		}
	}
}
