// Stand-in for the Unity engine (UnityEngine): Vector2.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public void Normalize()
		{
			float m = magnitude;
			this = m > 1e-5f ? new Vector2(x / m, y / m) : zero;
		}

		public static float Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }

		// Unsigned angle in degrees between the two directions.
		public static float Angle(Vector2 from, Vector2 to)
		{
			float d = (float)Math.Sqrt((double)from.x * from.x + (double)from.y * from.y) * (float)Math.Sqrt((double)to.x * to.x + (double)to.y * to.y);
			if (d < 1e-15f)
				return 0f;
			float c = Mathf.Clamp(Dot(from, to) / d, -1f, 1f);
			return (float)(Math.Acos(c) * 180.0 / Math.PI);
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}
}
