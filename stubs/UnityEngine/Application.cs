// Stand-in for the game engine's Application: level loading goes to the host's scene builders.
namespace UnityEngine
{
	/// <summary>
	/// Level loading, quitting and paths.
	/// </summary>
	public static class Application
	{
		public static int targetFrameRate;

		public static string dataPath {
			get { return Host.DataPath; }
		}

		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Inside a frame the level loads when the frame ends.
		/// </summary>
		public static void LoadLevel (string name)
		{
			LoadLevelAsync(name);
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			AsyncOperation op = new AsyncOperation();
			if (Engine.inFrame) {
				Engine.pendingLevel = name;
				Engine.pendingLoad = op;
			} else {
				Engine.LoadLevel(name);
				op.isDone = true;
			}
			return op;
		}

		public static void Quit ()
		{
			Host.QuitRequested = true;
		}
	}
}
