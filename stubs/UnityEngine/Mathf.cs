// Stand-in for the game engine's Mathf.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Float maths helpers.
	/// </summary>
	public static class Mathf
	{
		/// <summary>
		/// This stub has only these helpers of Unity's Mathf; members such as Sqrt, Floor or Pow do
		/// not exist here.
		/// </summary>
		public static float Max (float a, float b) { return Math.Max(a, b); }
		public static int Max (int a, int b) { return Math.Max(a, b); }
		public static float Min (float a, float b) { return Math.Min(a, b); }
		public static int Min (int a, int b) { return Math.Min(a, b); }
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Clamp (float v, float lo, float hi) { return v < lo ? lo : v > hi ? hi : v; }
		public static int Clamp (int v, int lo, int hi) { return v < lo ? lo : v > hi ? hi : v; }
		public static float Clamp01 (float v) { return Clamp(v, 0, 1); }
		public static float Round (float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}
}
