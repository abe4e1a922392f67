//stand-in for unity's engine: input, levels, time, screen, gui and settings
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { E, F, C, M, N, O, P, W, Y, Escape, LeftShift, F1, F2, F3, F4 }

	//what the host pressed for this frame
	public static class Input {
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key); }
		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		public static float GetAxis (string axis) { return axes.GetValueOrDefault(axis); }
	}

	public static class Application {
		public static bool isEditor, isWebPlayer;
		public static string loadedLevelName;
		public static int loadedLevel;
		internal static string next;
		//the levels in the order they were first loaded, for loading by number
		static List<string> levels = new List<string>();

		//the level ends at the end of the frame
		public static void LoadLevel (string name) { next = name; }
		public static void LoadLevel (int index) { next = index < levels.Count ? levels[index] : "" + index; }
		public static void LoadLevelAdditive (string name) { Host.Log("level " + name + " added"); }
		public static void Quit () { Host.Log("quit"); }

		internal static void Loaded (string name) {
			if(!levels.Contains(name)){
				levels.Add(name);
			}
			loadedLevel = levels.IndexOf(name);
			loadedLevelName = name;
		}
	}

	//game time, a fixed step a frame
	public static class Time {
		public static float time, deltaTime = 0.02f;
		public static float realtimeSinceStartup { get { return time; } }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Random {
		static System.Random numbers = new System.Random();
		public static int Range (int min, int max) { return numbers.Next(min, max); }
	}

	public static class Mathf {
		public static float Abs (float f) { return System.Math.Abs(f); }
	}

	public static class Debug {
		//the editor's scene view
		public static void DrawLine (Vector3 start, Vector3 end, Color color) {}
	}

	public struct Resolution {
		public int width, height;
	}

	public static class Screen {
		public static int width = 1280, height = 720;
		public static Resolution currentResolution = new Resolution { width = 1920, height = 1080 };
		public static bool lockCursor;

		public static void SetResolution (int w, int h, bool full) {
			width = w;
			height = h;
			Host.Log("screen " + w + "x" + h + (full ? " full" : ""));
		}
	}

	public enum ScaleMode { StretchToFill }

	//drawing is a renderer's work: the colour stays for the host to read
	public static class GUI {
		public static Color color = Color.white;
		public static int depth;
		public static void DrawTexture (Rect position, Texture2D image, ScaleMode mode, bool alphaBlend, float aspect) {}
	}

	//levels 0 to 2
	public static class QualitySettings {
		internal static int level = 2;
		public static int GetQualityLevel () { return level; }
		public static void IncreaseLevel (bool expensive) { level = System.Math.Min(level + 1, 2); }
		public static void DecreaseLevel (bool expensive) { level = System.Math.Max(level - 1, 0); }
	}

	public static class AudioListener {
		public static float volume = 1;
	}
}
