// Stand-in for the Unity engine: vectors, rotations and the small maths types, on System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3 (N.Vector3 v) : this(v.X, v.Y, v.Z) {}
		internal N.Vector3 n => new N.Vector3(x, y, z);
		/// <summary>
		/// Any index but 0 or 1 reads and writes z here; Unity's indexer throws for an index
		/// outside 0 to 2.
		/// </summary>
		internal float this[int axis] {
			get { return axis == 0 ? x : axis == 1 ? y : z; }
			set { if (axis == 0) x = value; else if (axis == 1) y = value; else z = value; }
		}
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.n + b.n);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.n - b.n);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.n * d);
		public static Vector3 operator * (float d, Vector3 a) => new Vector3(a.n * d);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3(a.n / d);
		/// <summary>
		/// Compares exactly here; Unity's == counts vectors within a tiny distance as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) => a.n == b.n;
		public static bool operator != (Vector3 a, Vector3 b) => a.n != b.n;
		public override bool Equals (object other) => other is Vector3 v && v == this;
		public override int GetHashCode () => n.GetHashCode();
		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
		public static float Distance (Vector3 a, Vector3 b) => N.Vector3.Distance(a.n, b.n);
		public static Vector3 Reflect (Vector3 direction, Vector3 normal) => new Vector3(N.Vector3.Reflect(direction.n, normal.n));
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float max_distance) {
			float distance = Distance(current, target);
			if (distance <= max_distance) {
				return target;
			}
			return current + (target - current) * (max_distance / distance);
		}
		internal Vector3 normalized => n == N.Vector3.Zero ? this : new Vector3(N.Vector3.Normalize(n));
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal Quaternion (N.Quaternion q) : this(q.X, q.Y, q.Z, q.W) {}
		internal N.Quaternion n => new N.Quaternion(x, y, z, w);
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(a.n * b.n);
		internal Quaternion inverse => new Quaternion(N.Quaternion.Inverse(n));
		internal Vector3 Rotate (Vector3 v) => new Vector3(N.Vector3.Transform(v.n, n));

		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			const float radians = MathF.PI / 180;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
		}
		/// <summary>The angles Euler takes back, each in 0..360.</summary>
		internal Vector3 eulerAngles {
			get {
				Vector3 forward = Rotate(new Vector3(0, 0, 1));
				float right_y = Rotate(new Vector3(1, 0, 0)).y, up_y = Rotate(new Vector3(0, 1, 0)).y;
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(-forward.y, -1, 1))), Degrees(MathF.Atan2(forward.x, forward.z)), Degrees(MathF.Atan2(right_y, up_y)));
			}
		}
		static float Degrees (float radians) {
			float degrees = radians * 180 / MathF.PI % 360;
			degrees = degrees <= 0 ? degrees + 360 : degrees;
			return degrees >= 360 ? 0 : degrees;
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;
		public static float Clamp (float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Atan (float f) => MathF.Atan(f);
		public static float Abs (float f) => Math.Abs(f);
	}
}
