// Stand-in for the Unity engine: vectors, rotations and the math the scripts call.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return MathF.Sqrt(x * x + y * y); } }
		/// <summary>
		/// Only a length of exactly zero gives the zero vector here, while Unity also returns zero
		/// for lengths below a small epsilon.
		/// </summary>
		public Vector2 normalized { get { float m = magnitude; return m > 0 ? new Vector2(x / m, y / m) : new Vector2(0, 0); } }

		public static Vector2 operator -(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")";
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3(Numerics.Vector3 v) : this(v.X, v.Y, v.Z) { }

		internal Numerics.Vector3 numerics { get { return new Numerics.Vector3(x, y, z); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return numerics.Length(); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.numerics + b.numerics);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.numerics - b.numerics);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.numerics * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return Numerics.Vector3.Distance(a.numerics, b.numerics);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + toTarget * (maxDistanceDelta / distance);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
		}
	}

	// Rotations in Unity's order: z, then x, then y (System.Numerics' roll, pitch, yaw).
	public struct Quaternion
	{
		Numerics.Quaternion q;

		Quaternion(Numerics.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity { get { return new Quaternion(Numerics.Quaternion.Identity); } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		public Vector3 eulerAngles
		{
			get
			{
				float x = q.X, y = q.Y, z = q.Z, w = q.W;
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f))),
					Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
					Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}

		static float Degrees(float radians)
		{
			float d = radians * Mathf.Rad2Deg;
			return d < 0 ? d + 360 : d;
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			// A zero forward returns identity silently in this stub, whereas Unity also logs a
			// message.
			if (forward.magnitude == 0)
				return identity;
			Numerics.Vector3 z = Numerics.Vector3.Normalize(forward.numerics);
			// A forward along the y axis makes this cross product zero, so normalizing it gives
			// NaN, while Unity still returns a valid rotation for that case.
			Numerics.Vector3 x = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(Numerics.Vector3.UnitY, z));
			Numerics.Vector3 y = Numerics.Vector3.Cross(z, x);
			return new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(new Numerics.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(Numerics.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0f, 1f)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(Numerics.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0f, 1f)));
		}

		public static Quaternion Inverse(Quaternion rotation)
		{
			return new Quaternion(Numerics.Quaternion.Inverse(rotation.q));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.q * b.q);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			return new Vector3(Numerics.Vector3.Transform(point.numerics, rotation.q));
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;
		public const float Rad2Deg = 180 / MathF.PI;

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Floor(float f)
		{
			return MathF.Floor(f);
		}
	}
}
