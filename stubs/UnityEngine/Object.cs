// Stand-in for Unity's engine (UnityEngine): the base of every engine object, with Unity's rules that a
// destroyed object equals null and is false as a bool.
using System;

namespace UnityEngine {

#pragma warning disable CS0660, CS0661
	public class Object {

		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object o) {
			return o != null;
		}

		/// <summary>
		/// Copies a game object with its children and components; the copy is named "name(Clone)".
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate((GameObject)original, position, rotation);
		}

		/// <summary>
		/// Destroys a game object at the end of the frame in which t seconds have passed.
		/// </summary>
		public static void Destroy (Object obj, float t = 0f) {
			Engine.Destroy((GameObject)obj, t);
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).keepOnLoad = true;
		}
	}
#pragma warning restore CS0660, CS0661
}
