// Stand-in for the engine (UnityEngine): not the engine's code. Vectors, rotations, rectangles, random
// numbers, time and stored preferences, as the scripts use them.
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left {
			get { return new Vector3 (-1, 0, 0); }
		}

		public static Vector3 right {
			get { return new Vector3 (1, 0, 0); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	/// <summary>A unit quaternion; Euler angles are in degrees, applied z, then x, then y.</summary>
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}

		public static Quaternion Euler (Vector3 euler) {
			return Axis (euler.y, 0, 1, 0) * Axis (euler.x, 1, 0, 0) * Axis (euler.z, 0, 0, 1);
		}

		static Quaternion Axis (float degrees, float ax, float ay, float az) {
			double half = degrees * System.Math.PI / 360;
			float s = (float)System.Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)System.Math.Cos (half));
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		/// <summary>The angles that Euler turns back into this rotation, each in 0 to 360.</summary>
		public Vector3 eulerAngles {
			get {
				double sinX = 2 * (w * x - y * z);
				if (System.Math.Abs (sinX) > 0.9999) {
					// Looking straight up or down: z is taken as 0 and y carries the rest.
					return Degrees (System.Math.Sign (sinX) * System.Math.PI / 2, System.Math.Atan2 (-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)), 0);
				}
				return Degrees (System.Math.Asin (sinX), System.Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y)), System.Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z)));
			}
		}

		static Vector3 Degrees (double ax, double ay, double az) {
			return new Vector3 (Degrees (ax), Degrees (ay), Degrees (az));
		}

		static float Degrees (double radians) {
			float degrees = (float)(radians * 180 / System.Math.PI % 360);
			if (degrees < 0) {
				degrees += 360;
			}
			// A tiny negative angle rounds up to 360, and + 0 turns -0 into 0.
			return degrees >= 360 ? 0 : degrees + 0f;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		/// <summary>Turns the point v by this rotation.</summary>
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			// t = 2 (u x v), v' = v + w t + u x t, where u is the vector part.
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3 (
				v.x + q.w * tx + (q.y * tz - q.z * ty),
				v.y + q.w * ty + (q.z * tx - q.x * tz),
				v.z + q.w * tz + (q.x * ty - q.y * tx));
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random ();

		/// <summary>min included, max left out; with min above max the value lies above max, up to min.</summary>
		public static int Range (int min, int max) {
			return min + (int)(generator.NextDouble () * (max - min));
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>The frame's length before scaling; the host sets it for each frame.</summary>
		public static float unscaledDeltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;

		public static float deltaTime {
			get { return unscaledDeltaTime * timeScale; }
		}
	}

	/// <summary>Stored preferences, held in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}
}
