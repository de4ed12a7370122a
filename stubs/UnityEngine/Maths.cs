// Stand-in for the Unity engine: the maths types, with public fields where the game writes them.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float aX, float aY) { x = aX; y = aY; }

		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float aX, float aY, float aZ) { x = aX; y = aY; z = aZ; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		/// <summary>
		/// Any index other than 0 or 1 reads or writes z in this stub, so 3 or -1 never fails;
		/// Unity throws IndexOutOfRangeException for an index outside 0 to 2.
		/// </summary>
		public float this[int aIndex]
		{
			get { return aIndex == 0 ? x : aIndex == 1 ? y : z; }
			set { if (aIndex == 0) x = value; else if (aIndex == 1) y = value; else z = value; }
		}

		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float tempLength = magnitude; return tempLength > 1e-5f ? this / tempLength : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp(t, 0, 1); return a + (b - a) * t; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float aX, float aY, float aZ, float aW) { x = aX; y = aY; z = aZ; w = aW; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion tempResult = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(tempResult.x, tempResult.y, tempResult.z);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		private static Quaternion AxisAngle(float aX, float aY, float aZ, float aDegrees)
		{
			float tempHalf = aDegrees * Mathf.Deg2Rad / 2;
			float tempSin = (float)Math.Sin(tempHalf);
			return new Quaternion(aX * tempSin, aY * tempSin, aZ * tempSin, (float)Math.Cos(tempHalf));
		}

		// The engine's order: Z first, then X, then Y.
		public static Quaternion Euler(float aX, float aY, float aZ)
		{
			return AxisAngle(0, 1, 0, aY) * AxisAngle(1, 0, 0, aX) * AxisAngle(0, 0, 1, aZ);
		}

		public static Quaternion Euler(Vector3 aEuler) { return Euler(aEuler.x, aEuler.y, aEuler.z); }

		public Vector3 eulerAngles
		{
			get
			{
				float tempM12 = 2 * (y * z - w * x);
				float tempX, tempY, tempZ;
				if (Math.Abs(tempM12) < 0.99999f)
				{
					tempX = (float)Math.Asin(-tempM12);
					tempY = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					tempZ = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				else
				{
					tempX = (float)(Math.PI / 2 * -Math.Sign(tempM12));
					tempY = (float)Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
					tempZ = 0;
				}
				return new Vector3(Wrap(tempX * Mathf.Rad2Deg), Wrap(tempY * Mathf.Rad2Deg), Wrap(tempZ * Mathf.Rad2Deg));
			}
		}

		private static float Wrap(float aDegrees)
		{
			aDegrees %= 360;
			return aDegrees < 0 ? aDegrees + 360 : aDegrees + 0.0f;
		}

		private static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			float tempSign = Dot(a, b) < 0 ? -1 : 1;
			Quaternion tempResult = new Quaternion(a.x + (b.x * tempSign - a.x) * t, a.y + (b.y * tempSign - a.y) * t,
				a.z + (b.z * tempSign - a.z) * t, a.w + (b.w * tempSign - a.w) * t);
			float tempLength = Mathf.Sqrt(Dot(tempResult, tempResult));
			return new Quaternion(tempResult.x / tempLength, tempResult.y / tempLength, tempResult.z / tempLength, tempResult.w / tempLength);
		}

		/// <summary>
		/// Slerp here is the normalized linear blend from Lerp, so the values between the ends
		/// differ from Unity, whose Slerp keeps a constant angular speed along the arc.
		/// </summary>
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return Lerp(a, b, t); }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float aR, float aG, float aB, float aA) { r = aR; g = aG; b = aB; a = aA; }
		public Color(float aR, float aG, float aB) : this(aR, aG, aB, 1) { }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		/// <summary>
		/// Colours compare exactly in this stub; Unity treats two colours as equal when they differ
		/// by less than a small epsilon, so a colour reached by Lerp may match in Unity but not
		/// here.
		/// </summary>
		public static bool operator ==(Color a, Color b) { return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a; }
		public static bool operator !=(Color a, Color b) { return !(a == b); }
		public override bool Equals(object aOther) { return aOther is Color && this == (Color)aOther; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }

		public override string ToString() { return "RGBA(" + r.ToString("F2") + ", " + g.ToString("F2") + ", " + b.ToString("F2") + ", " + a.ToString("F2") + ")"; }
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float aX, float aY, float aWidth, float aHeight) { x = aX; y = aY; width = aWidth; height = aHeight; }

		public bool Contains(Vector2 aPoint)
		{
			return aPoint.x >= x && aPoint.x < x + width && aPoint.y >= y && aPoint.y < y + height;
		}

		public override string ToString() { return "(" + x.ToString("F0") + ", " + y.ToString("F0") + ", " + width.ToString("F0") + ", " + height.ToString("F0") + ")"; }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Clamp(float aValue, float aMin, float aMax) { return aValue < aMin ? aMin : aValue > aMax ? aMax : aValue; }
		public static float Pow(float aValue, float aPower) { return (float)Math.Pow(aValue, aPower); }
		public static float Sqrt(float aValue) { return (float)Math.Sqrt(aValue); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static float Abs(float aValue) { return Math.Abs(aValue); }
	}

	/// <summary>
	/// An empty struct in this stub, with no fields or operations, unlike Unity's 4x4 matrix.
	/// </summary>
	public struct Matrix4x4 { }

	// Held by the motor's settings only; no code reads a curve.
	public struct Keyframe
	{
		public Keyframe(float aTime, float aValue) { }
	}

	public class AnimationCurve
	{
		/// <summary>
		/// The keys are dropped in this stub; Unity's curve keeps them and evaluates between them.
		/// </summary>
		public AnimationCurve(params Keyframe[] aKeys) { }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 aOrigin, Vector3 aDirection) { origin = aOrigin; direction = aDirection.normalized; }
	}
}
