// Stand-in for Unity's engine (UnityEngine): vectors, rotations, colours, rects and random numbers.
using System;
using Num = System.Numerics;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		internal Vector3 (Num.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal Num.Vector3 ToNumerics () { return new Num.Vector3(x, y, z); }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Components must match exactly here, unlike Unity, whose == also counts vectors a tiny
		/// distance apart as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode () { return HashCode.Combine(x, y, z); }

		public static float Distance (Vector3 a, Vector3 b) { return Num.Vector3.Distance(a.ToNumerics(), b.ToNumerics()); }
		internal static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		/// <summary>
		/// To two decimals, with no "-0".
		/// </summary>
		public override string ToString () { return FormattableString.Invariant($"({MathF.Round(x, 2) + 0f}, {MathF.Round(y, 2) + 0f}, {MathF.Round(z, 2) + 0f})"); }
	}

	public struct Quaternion {

		internal Num.Quaternion q;

		internal static readonly Quaternion identity = new Quaternion { q = Num.Quaternion.Identity };

		/// <summary>
		/// Degrees about z, then x, then y, as in Unity.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			const float rad = MathF.PI / 180f;
			return new Quaternion { q = Num.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad) };
		}

		internal static Quaternion Inverse (Quaternion r) { return new Quaternion { q = Num.Quaternion.Inverse(r.q) }; }

		internal static Quaternion LookRotation (Vector3 forward) {
			// A zero forward vector normalises to NaN components here, unlike Unity, which returns
			// the identity rotation.
			Num.Vector3 f = Num.Vector3.Normalize(forward.ToNumerics());
			Num.Vector3 right = Num.Vector3.Normalize(Num.Vector3.Cross(Num.Vector3.UnitY, f));
			Num.Vector3 up = Num.Vector3.Cross(f, right);
			var m = new Num.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return new Quaternion { q = Num.Quaternion.CreateFromRotationMatrix(m) };
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion { q = a.q * b.q }; }
		public static Vector3 operator * (Quaternion r, Vector3 v) { return new Vector3(Num.Vector3.Transform(v.ToNumerics(), r.q)); }
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		/// <summary>
		/// Prints "(r, g, b, a)" with up to three decimals, unlike Unity, which prints "RGBA(...)"
		/// with three fixed decimals.
		/// </summary>
		public override string ToString () { return FormattableString.Invariant($"({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})"); }
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString () { return FormattableString.Invariant($"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})"); }
	}

	public static class Mathf {
		public static float Round (float f) { return MathF.Round(f); }
	}

	public static class Random {

		static System.Random generator = new System.Random();

		/// <summary>
		/// Set while a script is constructed: the engine refuses random numbers in a script's
		/// constructor or field initialisers.
		/// </summary>
		internal static bool constructing;

		/// <summary>
		/// A number from 0 to 1.
		/// </summary>
		public static float value {
			get {
				if (constructing) throw new InvalidOperationException("Random.value may not be called from a script's constructor or field initialiser; call it in Awake or Start");
				// NextDouble stays below 1, unlike Unity's value, which can also return 1.
				return (float)generator.NextDouble();
			}
		}

		/// <summary>
		/// Creates a component as the engine does, with Random closed while its initialisers run.
		/// </summary>
		internal static object Create (Type type) {
			constructing = true;
			try { return Activator.CreateInstance(type); } finally { constructing = false; }
		}

		public static void InitState (int seed) { generator = new System.Random(seed); }
	}
}
