// Stand-in for the Unity engine: Mathf, Time, Color, Random and Debug, written from the scripts' calls.
using System;

namespace UnityEngine;

public static class Mathf {
	public const float Infinity = float.PositiveInfinity;
	public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
	public static float Abs(float f) { return Math.Abs(f); }
	public static float Sign(float f) { return f >= 0 ? 1 : -1; }
	public static float Min(float a, float b) { return Math.Min(a, b); }
	public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
}

public static class Time {
	/// <summary>
	/// Always 0.02 s, whereas Unity gives the last frame's measured time.
	/// </summary>
	public static float deltaTime { get { return 0.02f; } }
	public static float fixedDeltaTime { get { return 0.02f; } }
	public static float smoothDeltaTime { get { return 0.02f; } }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
	public static Color white { get { return new Color(1, 1, 1); } }
	public static Color red { get { return new Color(1, 0, 0); } }
	public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
	public static Color green { get { return new Color(0, 1, 0); } }
	public override string ToString() { return $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})"; }
}

public static class Random {
	/// <summary>
	/// Seeded with 0, so runs repeat; Unity starts each run from a different seed.
	/// </summary>
	static System.Random random = new System.Random(0);
	public static int seed { set { random = new System.Random(value); } }
	public static float value { get { return (float)random.NextDouble(); } }
	public static float Range(float min, float max) { return min + (max - min) * value; }
	public static Vector3 onUnitSphere { get { return insideUnitSphere.normalized; } }
	public static Vector3 insideUnitSphere {
		get {
			Vector3 v;
			do v = new Vector3(Range(-1, 1), Range(-1, 1), Range(-1, 1)); while (v.magnitude > 1 || v.magnitude < 1e-3f);
			return v;
		}
	}
}

public static class Debug {
	public static void LogError(object message) { Console.Error.WriteLine(message); }
}
