// Stand-in for UnityEngine's value types (Vector3, Quaternion, Color, Rect, ...), part of the plain
// UnityEngine stand-in: the members that src/ and the stand-in itself call, in Unity's conventions.
using System;

namespace UnityEngine
{
public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3(float x, float y) : this(x, y, 0) { }

	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 one => new Vector3(1, 1, 1);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);

	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator *(float d, Vector3 a) => a * d;
	public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public override bool Equals(object o) => o is Vector3 v && this == v;
	public override int GetHashCode() => HashCode.Combine(x, y, z);
	public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

	public static Vector3 MoveTowards(Vector3 atual, Vector3 alvo, float passo)
	{
		Vector3 falta = alvo - atual;
		float d = falta.magnitude;
		return d <= passo || d == 0 ? alvo : atual + falta / d * passo;
	}
}

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Quaternion
{
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		var u = new Vector3(q.x, q.y, q.z);
		Vector3 t = 2 * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}

	public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

	/// <summary>Unity's order: about z, then x, then y.</summary>
	public static Quaternion Euler(Vector3 e)
	{
		Quaternion Eixo(float graus, float ex, float ey, float ez)
		{
			double m = graus * Mathf.Deg2Rad / 2, s = Math.Sin(m);
			return new Quaternion((float)(ex * s), (float)(ey * s), (float)(ez * s), (float)Math.Cos(m));
		}
		return Eixo(e.y, 0, 1, 0) * Eixo(e.x, 1, 0, 0) * Eixo(e.z, 0, 0, 1);
	}

	public Vector3 eulerAngles
	{
		get
		{
			double ex = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1.0, 1.0));
			double ey = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
			double ez = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
			float Graus(double r) { float g = (float)(r * Mathf.Rad2Deg) % 360; return g < -1e-4f ? g + 360 : Math.Max(g, 0); }
			return new Vector3(Graus(ex), Graus(ey), Graus(ez));
		}
	}

	public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

	public static float Angle(Quaternion a, Quaternion b) =>
		(float)(Math.Acos(Math.Min(Math.Abs(Dot(a, b)), 1)) * 2 * Mathf.Rad2Deg);

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
	{
		t = Mathf.Clamp01(t);
		float d = Dot(a, b);
		if (d < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); d = -d; }
		double ka = 1 - t, kb = t;
		if (d < 0.9995f)
		{
			double th = Math.Acos(d), s = Math.Sin(th);
			ka = Math.Sin((1 - t) * th) / s;
			kb = Math.Sin(t * th) / s;
		}
		var q = new Quaternion((float)(ka * a.x + kb * b.x), (float)(ka * a.y + kb * b.y), (float)(ka * a.z + kb * b.z), (float)(ka * a.w + kb * b.w));
		float n = (float)Math.Sqrt(Dot(q, q));
		return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
	}

	public static Quaternion RotateTowards(Quaternion de, Quaternion para, float grausMax)
	{
		float angulo = Angle(de, para);
		// A negative grausMax leaves de unchanged here, because Slerp clamps t to 0; Unity's
		// RotateTowards instead turns away from para.
		return angulo < 1e-4f ? para : Slerp(de, para, grausMax / angulo);
	}

	public static Quaternion LookRotation(Vector3 frente)
	{
		Vector3 f = frente.normalized;
		if (f == Vector3.zero) return identity;
		Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
		if (r == Vector3.zero) r = new Vector3(1, 0, 0);
		Vector3 u = Vector3.Cross(f, r);
		float traco = r.x + u.y + f.z;
		if (traco > 0)
		{
			float s = (float)Math.Sqrt(traco + 1) * 2;
			return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
		}
		if (r.x > u.y && r.x > f.z)
		{
			float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
			return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
		}
		if (u.y > f.z)
		{
			float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
			return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
		}
		float k = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
		return new Quaternion((f.x + r.z) / k, (f.y + u.z) / k, k / 4, (r.y - u.x) / k);
	}
}

public struct Color
{
	public float r, g, b, a;

	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public Color(float r, float g, float b) : this(r, g, b, 1) { }

	public static Color red => new Color(1, 0, 0);
	public static Color blue => new Color(0, 0, 1);
	public static Color cyan => new Color(0, 1, 1);
	public static Color white => new Color(1, 1, 1);
	public static Color black => new Color(0, 0, 0);

	public static Color Lerp(Color a, Color b, float t)
	{
		t = Mathf.Clamp01(t);
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}

	public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}

public struct Rect
{
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public struct Ray
{
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public struct RaycastHit
{
	public Vector3 point;
	public float distance;
	public Collider collider;
	/// <summary>
	/// This always gives the collider's transform; Unity gives the attached Rigidbody's transform
	/// when the collider has one.
	/// </summary>
	public Transform transform => collider ? collider.transform : null;
}

public struct LayerMask
{
	public int value;
	public static implicit operator int(LayerMask m) => m.value;
	public static implicit operator LayerMask(int v) => new LayerMask { value = v };
}

public static class Mathf
{
	public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
	public static int FloorToInt(float f) => (int)Math.Floor(f);
	public static float Clamp(float v, float min, float max) => Math.Min(Math.Max(v, min), max);
	public static float Clamp01(float v) => Clamp(v, 0, 1);
}

public static class Random
{
	internal static System.Random gerador = new System.Random();
	public static int Range(int min, int max) => max <= min ? min : gerador.Next(min, max);
	/// <summary>
	/// Values run from min up to, but never equal to, max, since NextDouble stays below 1; Unity's
	/// float Range can return max itself.
	/// </summary>
	public static float Range(float min, float max) => min + (float)gerador.NextDouble() * (max - min);
}

public enum Space { World, Self }
public enum ForceMode { Force, Impulse }
}
