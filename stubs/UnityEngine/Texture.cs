// Stand-in for the game engine's Texture.
namespace UnityEngine
{
	/// <summary>
	/// An image with a size.
	/// </summary>
	public class Texture : Object
	{
		public int width;
		public int height;
	}
}
