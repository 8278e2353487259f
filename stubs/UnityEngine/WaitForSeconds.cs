// Stand-in for the game engine's WaitForSeconds.
namespace UnityEngine
{
	/// <summary>
	/// Resumes a coroutine once that much game time has passed.
	/// </summary>
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
