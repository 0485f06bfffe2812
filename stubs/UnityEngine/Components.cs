// Stand-in for Unity's engine (UnityEngine): the built-in components that the scripts use. Art and sound
// are blank placeholders: a renderer holds a colour, a clip a name, and sounds and animations played
// are recorded as events for the host to show.
using System.Collections.Generic;

namespace UnityEngine {

	public enum WrapMode { Once = 1, Loop = 2 }

	public class Material {

		public Color color = new Color(1f, 1f, 1f);
		internal Color emission = new Color(0f, 0f, 0f);

		public void SetColor (string propertyName, Color value) {
			if (propertyName == "_Color") color = value;
			else if (propertyName == "_Emission") emission = value;
		}

		public Color GetColor (string propertyName) {
			return propertyName == "_Emission" ? emission : color;
		}
	}

	public class Renderer : Component {

		public bool enabled = true;
		public Material material = new Material();

		/// <summary>
		/// A copy gets its own material of the same colour.
		/// </summary>
		internal override Component Copy () {
			Renderer copy = (Renderer)base.Copy();
			copy.material = new Material { color = material.color, emission = material.emission };
			return copy;
		}
	}

	/// <summary>
	/// A trigger box at its object's world position, sized by its world scale.
	/// </summary>
	public class Collider : Component {
		public bool enabled = true;
	}

	public class Rigidbody : Component { }

	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; Record("play"); }
		public void Pause () { isPlaying = false; Record("pause"); }
		public void Stop () { isPlaying = false; Record("stop"); }

		void Record (string what) {
			Engine.events.Add("sound " + name + " " + what + " " + (clip == null ? "(no clip)" : clip.name));
		}

		internal override Component Copy () {
			AudioSource copy = (AudioSource)base.Copy();
			copy.isPlaying = false;
			return copy;
		}
	}

	public class AnimationState {
		public WrapMode wrapMode;
		public float speed = 1f;
		public float time;
	}

	public class Animation : Behaviour {

		/// <summary>
		/// The clips of this object by name; the host adds them.
		/// </summary>
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this [string name] { get { return states[name]; } }

		public bool Play (string animation) {
			AnimationState state = states[animation];
			Engine.events.Add("animation " + name + " play " + animation + (state.speed < 0 ? " backwards" : ""));
			return true;
		}

		internal override Component Copy () {
			Animation copy = (Animation)base.Copy();
			copy.states = new Dictionary<string, AnimationState>();
			foreach (var state in states) {
				copy.states[state.Key] = new AnimationState { wrapMode = state.Value.wrapMode, speed = state.Value.speed, time = state.Value.time };
			}
			return copy;
		}
	}

	public class GUITexture : Behaviour { }
}
