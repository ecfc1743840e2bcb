// Stand-in for the Unity engine's math types (UnityEngine): vectors, quaternions in Unity's
// degrees and axis order, and Mathf. System.Numerics does the work.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) {
				this.x = x;
				this.y = y;
		}

		public static float Distance (Vector2 a, Vector2 b) {
				return N.Vector2.Distance (new N.Vector2 (a.x, a.y), new N.Vector2 (b.x, b.y));
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
				this.x = x;
				this.y = y;
				this.z = z;
		}

		internal Vector3 (N.Vector3 v) : this (v.X, v.Y, v.Z) {
		}

		internal N.Vector3 N { get { return new N.Vector3 (x, y, z); } }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
				return new Vector3 (a.N + b.N);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
				return new Vector3 (a.N - b.N);
		}

		public static Vector3 operator - (Vector3 a) {
				return new Vector3 (-a.N);
		}

		public static Vector3 operator * (Vector3 a, float d) {
				return new Vector3 (a.N * d);
		}

		public static Vector3 operator * (float d, Vector3 a) {
				return new Vector3 (a.N * d);
		}

		public override string ToString () {
				// Rounds each part to at most two decimals and drops trailing zeros, so (1, 0.5,
				// 0) prints as "(1, 0.5, 0)"; Unity instead prints a fixed number of decimals for
				// every part.
				return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		N.Quaternion q;

		Quaternion (N.Quaternion q) {
				this.q = q;
		}

		public static Quaternion identity { get { return new Quaternion (N.Quaternion.Identity); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
				return new Quaternion (N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis.N), angle * Mathf.Deg2Rad));
		}

		/// <summary>
		/// Unity's order: z first, then x, then y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
				return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
				// A zero forward vector normalizes to NaN here, so the result is NaN, while Unity
				// returns the identity rotation for a zero viewing vector.
				N.Vector3 z = N.Vector3.Normalize (forward.N);
				N.Vector3 x = N.Vector3.Normalize (N.Vector3.Cross (upwards.N, z));
				N.Vector3 y = N.Vector3.Cross (z, x);
				N.Matrix4x4 m = new N.Matrix4x4 (x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
				return new Quaternion (N.Quaternion.Normalize (N.Quaternion.CreateFromRotationMatrix (m)));
		}

		public static Quaternion Inverse (Quaternion rotation) {
				return new Quaternion (N.Quaternion.Inverse (rotation.q));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
				return new Quaternion (a.q * b.q);
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
				return new Vector3 (N.Vector3.Transform (point.N, rotation.q));
		}

		/// <summary>
		/// The angles, 0 to 360 degrees, that Euler turns back into this rotation.
		/// </summary>
		public Vector3 eulerAngles {
				get {
						float m02 = 2 * (q.X * q.Z + q.W * q.Y), m22 = 1 - 2 * (q.X * q.X + q.Y * q.Y);
						float m12 = 2 * (q.Y * q.Z - q.W * q.X), m10 = 2 * (q.X * q.Y + q.W * q.Z), m11 = 1 - 2 * (q.X * q.X + q.Z * q.Z);
						return new Vector3 (Degrees (Math.Asin (Math.Clamp (-m12, -1, 1))), Degrees (Math.Atan2 (m02, m22)), Degrees (Math.Atan2 (m10, m11)));
				}
		}

		static float Degrees (double radians) {
				return ((float)(radians * Mathf.Rad2Deg) + 360) % 360;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);

		public static float Lerp (float a, float b, float t) {
				return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		public static float PingPong (float t, float length) {
				float cycle = t - (float)Math.Floor (t / (length * 2)) * length * 2;
				return length - Math.Abs (cycle - length);
		}
	}
}
