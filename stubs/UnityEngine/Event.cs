// Stand-in for the game engine's GUI Event.
namespace UnityEngine
{
	/// <summary>
	/// The GUI event being handled by OnGUI.
	/// </summary>
	public class Event
	{
		public static Event current { get; internal set; }

		public EventType type;
		public KeyCode keyCode;

		public EventType rawType {
			get { return type; }
		}

		public bool isKey {
			get { return type == EventType.KeyDown || type == EventType.KeyUp; }
		}
	}
}
