// Stand-in for the game engine's Renderer: drawing order only.
namespace UnityEngine
{
	/// <summary>
	/// Something drawn; only enabled ones show on the screen print.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}
}
