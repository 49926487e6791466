// Stand-in for Unity's UnityEngine, which can't run here: value types, and the input, time and application state that the host sets and reads.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y){
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v){
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size){
			this.center = center;
			this.size = size;
		}

		public bool Intersects (Bounds other){
			return Math.Abs(center.x - other.center.x) <= (size.x + other.size.x) / 2 && Math.Abs(center.y - other.center.y) <= (size.y + other.size.y) / 2;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyDown;

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int index){
			return touches[index];
		}

		public static bool GetKeyDown (KeyCode key){
			return keyDown == key;
		}
	}

	public static class Time {
		public static float deltaTime;
		internal static float time;
	}

	// No device here: loads, quitting and opened addresses are recorded for the host to report.
	public static class Application {
		public static int loadedLevel = -1, loads;
		public static bool quit;
		public static string url;
		internal static int pending = -1;

		public static void LoadLevel (int index){
			pending = index;
		}

		/// <summary>
		/// Quit only sets a flag here and frames keep running until the host stops; Unity's player
		/// shuts down instead.
		/// </summary>
		public static void Quit (){
			quit = true;
		}

		/// <summary>
		/// OpenURL only records the address here; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL (string url){
			Application.url = url;
		}
	}
}
