// Stand-in for the game engine's Animator: remembers the state it was told to play.
namespace UnityEngine
{
	/// <summary>
	/// Plays named animation states; the screen print shows the current one.
	/// </summary>
	public class Animator : Behaviour
	{
		public string state;

		public void Play (string stateName)
		{
			state = stateName;
		}
	}
}
