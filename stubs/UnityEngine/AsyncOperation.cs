// Stand-in for the game engine's AsyncOperation.
namespace UnityEngine
{
	/// <summary>
	/// A level load in progress; done once the level is loaded.
	/// </summary>
	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}
}
