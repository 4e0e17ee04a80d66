// Stand-in for Unity's value types, maths and small static helpers (UnityEngine), with only the
// members that the game's scripts use. Not Unity: Gizmos draw nothing (the editor is not rebuilt)
// and the Android classes throw, as off the Android player.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		/// <summary>The unsigned angle between the two, in degrees.</summary>
		public static float Angle(Vector2 from, Vector2 to)
		{
			double lengths = Math.Sqrt((from.x * from.x + from.y * from.y) * (double)(to.x * to.x + to.y * to.y));
			if (lengths < 1e-15)
				return 0;
			double cos = Math.Max(-1, Math.Min(1, (from.x * to.x + from.y * to.y) / lengths));
			return (float)(Math.Acos(cos) * 180 / Math.PI);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static readonly Vector3 zero = new Vector3(0, 0, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public Vector3 normalized
		{
			get
			{
				float length = (float)Math.Sqrt(sqrMagnitude);
				return length > 1e-5f ? this * (1 / length) : zero;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		// As Unity's: equal when closer than 1e-5.
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static readonly Color yellow = new Color(1, 0.92f, 0.016f);

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = 1;
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// Eases current toward target like a critically damped spring that takes about smoothTime,
		/// over this frame's Time.deltaTime; currentVelocity carries the speed between calls.
		/// </summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float deltaTime = Time.deltaTime;
			float omega = 2 / Math.Max(0.0001f, smoothTime);
			float x = omega * deltaTime;
			float exp = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * exp;
			float output = target + (change + temp) * exp;
			// No overshoot: past the target it stops there.
			if (target - current > 0 == output > target)
			{
				output = target;
				currentVelocity = 0;
			}
			return output;
		}

		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Clamp01(float value) { return Math.Max(0, Math.Min(1, value)); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Screen
	{
		public static int width { get { return 890; } }
		public static int height { get { return 660; } }
	}

	public static class Debug
	{
		// stdout is the host's: the log goes to stderr.
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	/// <summary>
	/// This is not the Android player: there is no Java side to reach, so making one throws.
	/// </summary>
	public class AndroidJavaObject
	{
		protected AndroidJavaObject()
		{
			throw NoAndroid();
		}

		public void Call(string methodName, params object[] args) { throw NoAndroid(); }
		public T Call<T>(string methodName, params object[] args) { throw NoAndroid(); }
		public T GetStatic<T>(string fieldName) { throw NoAndroid(); }

		static Exception NoAndroid()
		{
			return new NotSupportedException("AndroidJavaObject needs the Android player");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}
}
