// Stand-in for the Unity engine: Quaternion, written from the scripts' calls.
using System;

namespace UnityEngine;

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	public static Quaternion AngleAxis(float angle, Vector3 axis) {
		Vector3 n = axis.normalized * MathF.Sin(angle * Mathf.Deg2Rad / 2);
		return new Quaternion(n.x, n.y, n.z, MathF.Cos(angle * Mathf.Deg2Rad / 2));
	}

	public static Quaternion LookRotation(Vector3 forward) {
		Vector3 f = forward.normalized;
		float yaw = MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg;
		float pitch = -MathF.Asin(Math.Clamp(f.y, -1, 1)) * Mathf.Rad2Deg;
		return AngleAxis(yaw, Vector3.up) * AngleAxis(pitch, Vector3.right);
	}

	public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		t = Math.Clamp(t, 0, 1);
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (dot < 0) {
			b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			dot = -dot;
		}
		float wa = 1 - t, wb = t;
		if (dot < 0.9995f) {
			float angle = MathF.Acos(dot);
			wa = MathF.Sin(wa * angle) / MathF.Sin(angle);
			wb = MathF.Sin(wb * angle) / MathF.Sin(angle);
		}
		Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		float m = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
	}

	public static float Angle(Quaternion a, Quaternion b) {
		float dot = Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);
		return 2 * MathF.Acos(Math.Min(dot, 1)) * Mathf.Rad2Deg;
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = 2 * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}
}
