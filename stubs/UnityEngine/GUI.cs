// Stand-in for the game engine's immediate GUI: what OnGUI draws is recorded for the screen print,
// and a control the host clicks answers once.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Immediate-mode GUI drawn at fixed rectangles.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;
		internal static List<string> drawn = new List<string>();
		internal static string click;
		internal static int sliderIndex = -1;
		internal static float sliderValue;
		internal static int slidersDrawn;

		internal static bool Clicked (string text, GUIStyle style)
		{
			string key = string.IsNullOrEmpty(text) && style != null ? style.name : text;
			if (click != null && string.Equals(click, key, System.StringComparison.OrdinalIgnoreCase)) {
				click = null;
				return true;
			}
			return false;
		}

		internal static string Name (string text, GUIStyle style)
		{
			return string.IsNullOrEmpty(text) && style != null ? "[" + style.name + "]" : "\"" + text + "\"";
		}

		public static void Label (Rect position, string text, GUIStyle style = null)
		{
			drawn.Add("gui label " + Name(text, style));
		}
	}
}
