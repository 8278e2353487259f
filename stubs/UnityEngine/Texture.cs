// Stand-in for the game engine's Texture.
namespace UnityEngine
{
	/// <summary>
	/// An image.
	/// </summary>
	public class Texture : Object
	{
	}
}
