// Stand-in for the game engine's EventType.
namespace UnityEngine
{
	/// <summary>
	/// Kinds of GUI events.
	/// </summary>
	public enum EventType
	{
		MouseDown, MouseUp, MouseMove, MouseDrag, KeyDown, KeyUp, ScrollWheel, Repaint, Layout
	}
}
