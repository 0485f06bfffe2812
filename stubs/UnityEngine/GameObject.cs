// Stand-in for Unity's engine (UnityEngine): a game object with its components, found by name or tag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public sealed class GameObject : Object {

		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal readonly int serial;

		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name) {
			this.name = name;
			serial = Engine.Register(this);
			transform = Attach(new Transform());
		}

		internal T Attach<T> (T component) where T : Component {
			component.owner = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T> () where T : Component {
			T component = Attach((T)Random.Create(typeof(T)));
			if (component is MonoBehaviour script) Engine.Awake(script);
			return component;
		}

		/// <summary>
		/// Calls the named method, private too, on every script of this object.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) {
				received |= Engine.Call(script, methodName, value);
			}
			if (!received) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find (string name) {
			return Engine.Live().FirstOrDefault(o => o.name == name);
		}

		/// <summary>
		/// Any tag gives its matching objects, or an empty array, in this stub; Unity throws for a
		/// tag that is not defined in its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Live().Where(o => o.tag == tag).ToArray();
		}
	}
}
