// Stand-in for the game engine's GUILayoutOption: sizes are accepted and not laid out.
namespace UnityEngine
{
	/// <summary>
	/// A layout size hint.
	/// </summary>
	public class GUILayoutOption
	{
	}
}
