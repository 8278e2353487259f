// Stand-in for the game engine's Input: keys and mouse as the host sets them for the current frame.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keyboard and mouse state of the current frame.
	/// </summary>
	public static class Input
	{
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static bool mousePressed;
		internal static bool mouseHeld;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown (KeyCode key)
		{
			return pressed.Contains(key);
		}

		public static bool GetKey (KeyCode key)
		{
			return pressed.Contains(key) || held.Contains(key);
		}

		public static bool anyKeyDown {
			get { return pressed.Count > 0 || mousePressed; }
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mousePressed;
		}
	}
}
