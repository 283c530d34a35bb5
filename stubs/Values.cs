// Stand-in for the Unity engine's value types (Vector3, Quaternion, Color, Rect, KeyCode).
// Rotations use Unity's Z, X, Y order, which is System.Numerics' yaw-pitch-roll.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>
		/// When current equals target and maxDistanceDelta is negative, this divides by zero and
		/// gives NaN, whereas Unity returns target.
		/// </summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float d = Distance (current, target);
			return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
		}

		public override string ToString ()
		{
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		internal const float Deg = (float)(180 / Math.PI);
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		Quaternion (Numerics.Quaternion q) : this (q.X, q.Y, q.Z, q.W)
		{
		}

		Numerics.Quaternion numeric { get { return new Numerics.Quaternion (x, y, z, w); } }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion (Numerics.Quaternion.CreateFromYawPitchRoll (y / Deg, x / Deg, z / Deg));
		}

		internal static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion (Numerics.Quaternion.Inverse (q.numeric));
		}

		// Degrees in [0, 360), as Unity gives them.
		public Vector3 eulerAngles {
			get {
				double sinX = Math.Clamp (2 * (w * x - y * z), -1, 1);
				return new Vector3 (Wrap (Math.Asin (sinX)), Wrap (Math.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y))), Wrap (Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
			}
		}

		static float Wrap (double radians)
		{
			float degrees = (float)(radians * Deg) % 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.numeric * b.numeric);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Numerics.Vector3 r = Numerics.Vector3.Transform (new Numerics.Vector3 (v.x, v.y, v.z), q.numeric);
			return new Vector3 (r.X, r.Y, r.Z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum KeyCode
	{
		/// <summary>
		/// Members are numbered 0 to 6 here, unlike Unity, where KeyCode values follow key codes
		/// (Space is 32).
		/// </summary>
		None, Space, UpArrow, A, D, S, W
	}
}
