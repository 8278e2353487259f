// Stand-in for the game engine's Debug: lines go to the screen print.
namespace UnityEngine
{
	/// <summary>
	/// Log lines, shown by the next screen print.
	/// </summary>
	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.log.Add("log: " + message);
		}

		public static void LogWarning (object message)
		{
			Engine.log.Add("warning: " + message);
		}

		public static void LogError (object message)
		{
			Engine.log.Add("error: " + message);
		}
	}
}
