// Stand-in for the game engine's Time: every frame lasts 1/60 s.
namespace UnityEngine
{
	/// <summary>
	/// Game time, counted in frames of 1/60 s.
	/// </summary>
	public static class Time
	{
		internal static int frame;

		public static float time {
			get { return frame / 60f; }
		}

		public static float deltaTime {
			get { return 1 / 60f; }
		}

		public static int frameCount {
			get { return frame; }
		}
	}
}
