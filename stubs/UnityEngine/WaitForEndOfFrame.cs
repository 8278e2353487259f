// Stand-in for the game engine's WaitForEndOfFrame.
namespace UnityEngine
{
	/// <summary>
	/// Resumes a coroutine after this frame's OnGUI.
	/// </summary>
	public class WaitForEndOfFrame
	{
	}
}
