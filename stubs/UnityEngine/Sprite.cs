// Stand-in for the game engine's Sprite.
namespace UnityEngine
{
	/// <summary>
	/// A sprite named after its file, drawn from its texture.
	/// </summary>
	public class Sprite : Object
	{
		public Texture2D texture;
	}
}
