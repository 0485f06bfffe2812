// Stand-in for Unity's engine (UnityEngine): input that the host sets for each frame.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Moved = 1 }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input {

		/// <summary>
		/// Keys and buttons held down ("Escape", "Start", "Left", "Right").
		/// </summary>
		public static readonly HashSet<string> held = new HashSet<string>();
		public static readonly List<Touch> touches = new List<Touch>();

		/// <summary>
		/// A click this frame, in GUI pixels from the top left, or null.
		/// </summary>
		public static Vector2? click;

		/// <summary>
		/// Text typed this frame; '\b' deletes one character.
		/// </summary>
		public static string typed;

		public static bool GetKey (KeyCode key) { return held.Contains(key.ToString()); }

		public static bool GetButton (string buttonName) { return held.Contains(buttonName); }

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index) { return touches[index]; }

		public static void Clear () {
			held.Clear();
			touches.Clear();
			click = null;
			typed = null;
		}
	}
}
