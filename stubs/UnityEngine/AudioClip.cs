// Stand-in for the game engine's AudioClip: a loaded sound's name and length.
namespace UnityEngine
{
	/// <summary>
	/// A sound loaded from a .wav file under Resources.
	/// </summary>
	public class AudioClip : Object
	{
		public float length;
	}
}
