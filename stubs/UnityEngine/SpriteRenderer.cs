// Stand-in for the game engine's SpriteRenderer.
namespace UnityEngine
{
	/// <summary>
	/// Draws a sprite tinted by color.
	/// </summary>
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
