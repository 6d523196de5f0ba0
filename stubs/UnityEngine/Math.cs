// A plain stand-in of the Unity engine's value types, with only what src/ calls.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Equality here, == included, compares each component exactly; Unity's == on Vector3 and
	/// Quaternion allows a small tolerance.
	/// </summary>
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		/// <summary>
		/// A nonzero vector shorter than 1e-5 is still scaled up here, where Unity's normalized
		/// returns zero; only an exact zero stays zero.
		/// </summary>
		public Vector3 normalized => this * (1 / MathF.Max(MathF.Sqrt(x * x + y * y + z * z), 1e-9f));

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public record struct Quaternion(float x, float y, float z, float w)
	{
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		internal Quaternion Inverse() => new Quaternion(-x, -y, -z, w);

		// Degrees about z, then x, then y, as Unity's euler angles turn.
		internal static Quaternion Euler(Vector3 e)
		{
			Quaternion Axis(float degrees, float ax, float ay, float az)
			{
				(float s, float c) = MathF.SinCos(degrees * MathF.PI / 360);
				return new Quaternion(ax * s, ay * s, az * s, c);
			}
			return Axis(e.y, 0, 1, 0) * Axis(e.x, 1, 0, 0) * Axis(e.z, 0, 0, 1);
		}

		// Faces forward, with the world's up kept up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			return Euler(new Vector3(-MathF.Asin(f.y), MathF.Atan2(f.x, f.z), 0) * (180 / MathF.PI));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, angle = MathF.Acos(Math.Min(MathF.Abs(dot), 1));
			float s = MathF.Sin(angle), wa = s < 1e-4f ? 1 - t : MathF.Sin((1 - t) * angle) / s;
			float wb = (s < 1e-4f ? t : MathF.Sin(t * angle) / s) * (dot < 0 ? -1 : 1);
			return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * q.Inverse();
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color red => new Color(1, 0, 0, 1);
		public static Color blue => new Color(0, 0, 1, 1);
	}
}
