// Stand-in for the game engine's Random: seeded anew by Host.Reset.
namespace UnityEngine
{
	/// <summary>
	/// Random numbers; integer Range excludes its upper bound.
	/// </summary>
	public static class Random
	{
		internal static System.Random rng = new System.Random(1);

		public static float value {
			get { return (float)rng.NextDouble(); }
		}

		public static int Range (int min, int max)
		{
			return max <= min ? min : rng.Next(min, max);
		}
	}
}
