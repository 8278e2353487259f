// Stand-in for the game engine's Mathf.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Float maths helpers.
	/// </summary>
	public static class Mathf
	{
		public static float Max (float a, float b) { return Math.Max(a, b); }
		public static int Max (int a, int b) { return Math.Max(a, b); }
		public static float Min (float a, float b) { return Math.Min(a, b); }
		public static int Min (int a, int b) { return Math.Min(a, b); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Clamp (float v, float lo, float hi) { return v < lo ? lo : v > hi ? hi : v; }
		public static int Clamp (int v, int lo, int hi) { return v < lo ? lo : v > hi ? hi : v; }
		public static float Clamp01 (float v) { return Clamp(v, 0, 1); }
		public static float Round (float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int RoundToInt (float f) { return (int)Round(f); }
		public static int FloorToInt (float f) { return (int)Math.Floor(f); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static bool Approximately (float a, float b) { return Math.Abs(a - b) < 1e-6f * Math.Max(1, Math.Max(Math.Abs(a), Math.Abs(b))); }
	}
}
