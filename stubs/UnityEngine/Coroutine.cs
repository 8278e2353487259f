// Stand-in for the game engine's Coroutine handle.
namespace UnityEngine
{
	/// <summary>
	/// A running coroutine; yielding it waits until it ends.
	/// </summary>
	public class Coroutine
	{
		internal System.Collections.IEnumerator routine;
		internal MonoBehaviour owner;
		internal string methodName;
		internal object wait;
		internal int yieldFrame;
		internal float until;
		internal bool done;
	}
}
