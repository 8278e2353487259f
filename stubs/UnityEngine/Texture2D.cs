// Stand-in for the game engine's Texture2D.
namespace UnityEngine
{
	/// <summary>
	/// An image loaded from a .png file under Resources.
	/// </summary>
	public class Texture2D : Texture
	{
	}
}
