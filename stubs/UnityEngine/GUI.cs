// Stand-in for Unity's engine (UnityEngine): immediate-mode GUI. Each control drawn in a frame is recorded
// with its kind, screen rect and text for the host to show; buttons, sliders and text fields answer the
// frame's click and typed text.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public class GUISkin : Object { }

	public class GUIStyle { }

	public static class GUI {

		public class Control {
			public string kind;
			public Rect rect;
			public string text;
			public override string ToString () { return kind + " " + rect + " \"" + text.Replace("\n", "\\n") + "\""; }
		}

		/// <summary>
		/// The controls drawn in the last frame, in drawing order.
		/// </summary>
		public static readonly List<Control> controls = new List<Control>();

		public static GUISkin skin;

		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static int textFields;
		static int focus = -1;

		internal static void BeginFrame () {
			controls.Clear();
			groups.Clear();
			textFields = 0;
		}

		internal static void ClearFocus () { focus = -1; }

		/// <summary>
		/// Where the innermost group starts on the screen.
		/// </summary>
		static Vector2 Offset () {
			return groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
		}

		static Rect Record (string kind, Rect position, string text) {
			Vector2 offset = Offset();
			Rect screen = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			controls.Add(new Control { kind = kind, rect = screen, text = text });
			return screen;
		}

		static bool Clicked (Rect screen) {
			return Input.click.HasValue && screen.Contains(Input.click.Value);
		}

		public static void Box (Rect position, string text) { Record("Box", position, text); }

		public static void Label (Rect position, string text) { Record("Label", position, text); }

		public static string TextArea (Rect position, string text) {
			Record("TextArea", position, text);
			return text;
		}

		public static bool Button (Rect position, string text) {
			return Clicked(Record("Button", position, text));
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			return Button(position, text);
		}

		/// <summary>
		/// A click focuses the field; typed text then goes into the focused one.
		/// </summary>
		public static string TextField (Rect position, string text) {
			int id = textFields++;
			if (Clicked(Record("TextField", position, text))) focus = id;
			if (focus == id && Input.typed != null) {
				foreach (char c in Input.typed) {
					if (c == '\b') {
						if (text.Length > 0) text = text.Substring(0, text.Length - 1);
					} else text += c;
				}
				controls[controls.Count - 1].text = text;
			}
			return text;
		}

		/// <summary>
		/// A click in the slider sets its value from the click's x.
		/// </summary>
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue) {
			Rect screen = Record("Slider", position, "");
			if (Clicked(screen)) {
				float part = (Input.click.Value.x - screen.x) / screen.width;
				value = leftValue + part * (rightValue - leftValue);
			}
			controls[controls.Count - 1].text = value.ToString("0.###", CultureInfo.InvariantCulture);
			return value;
		}

		public static void BeginGroup (Rect position) {
			Vector2 offset = Offset();
			groups.Push(new Vector2(offset.x + position.x, offset.y + position.y));
		}

		public static void EndGroup () { groups.Pop(); }
	}
}
