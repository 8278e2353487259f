// Stand-in for the game engine's ParticleSystem: playing or stopped, nothing drawn.
namespace UnityEngine
{
	/// <summary>
	/// A particle effect that is either playing or stopped.
	/// </summary>
	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}
}
