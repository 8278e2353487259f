// Stand-in for the game engine's Screen: a fixed 1280x720 window.
namespace UnityEngine
{
	/// <summary>
	/// The screen size in pixels.
	/// </summary>
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
}
