// Stand-in for Unity's engine (UnityEngine): components and the scripts' base classes.
using System;

namespace UnityEngine {

	public class Component : Object {

		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T> () where T : Component {
			return owner.GetComponent<T>();
		}

		public void SendMessage (string methodName, object value = null) {
			owner.SendMessage(methodName, value);
		}

		/// <summary>
		/// A copy for Instantiate; the engine attaches it to the copied object.
		/// </summary>
		internal virtual Component Copy () {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool started;

		public static void print (object message) {
			Console.Error.WriteLine(message);
		}

		/// <summary>
		/// A new instance, its field initialisers run, with the original's public fields copied.
		/// </summary>
		internal override Component Copy () {
			Component copy = (Component)Random.Create(GetType());
			foreach (var field in GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)) {
				field.SetValue(copy, field.GetValue(this));
			}
			return copy;
		}
	}
}
