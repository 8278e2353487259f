// Stand-in for the game engine's TextMesh.
namespace UnityEngine
{
	/// <summary>
	/// Text drawn in the world.
	/// </summary>
	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}
}
