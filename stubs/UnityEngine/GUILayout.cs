// Stand-in for the game engine's GUILayout: controls are recorded in order, the layout is not computed.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Immediate-mode GUI laid out automatically.
	/// </summary>
	public static class GUILayout
	{
		public static GUILayoutOption Width (float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height (float height) { return new GUILayoutOption(); }
		public static void Space (float pixels) { }
		public static void FlexibleSpace () { }
		public static void BeginHorizontal (params GUILayoutOption[] options) { }
		public static void BeginHorizontal (string style, params GUILayoutOption[] options) { }
		public static void EndHorizontal () { }
		public static Vector2 BeginScrollView (Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView () { }

		public static bool Button (string text, params GUILayoutOption[] options)
		{
			return Button(text, null, options);
		}

		public static bool Button (string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.drawn.Add("gui button " + GUI.Name(text, style));
			return GUI.Clicked(text, style);
		}

		public static void Label (string text, params GUILayoutOption[] options)
		{
			Label(text, null, options);
		}

		public static void Label (string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.drawn.Add("gui label " + GUI.Name(text, style));
		}

		public static void Label (Texture image, params GUILayoutOption[] options)
		{
			GUI.drawn.Add("gui image " + (image == null ? "-" : image.name));
		}

		/// <summary>
		/// Returns the host's value when the host set this slider, else the value it was given.
		/// </summary>
		public static float HorizontalSlider (float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			if (GUI.slidersDrawn++ == GUI.sliderIndex) {
				GUI.sliderIndex = -1;
				value = Mathf.Clamp(GUI.sliderValue, leftValue, rightValue);
			}
			GUI.drawn.Add("gui slider " + value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
			return value;
		}

		public static int SelectionGrid (int selected, Texture[] images, int xCount, params GUILayoutOption[] options)
		{
			string[] names = new string[images.Length];
			for (int i = 0; i < images.Length; i++) {
				names[i] = images[i] == null ? string.Empty : images[i].name;
			}
			return SelectionGrid(selected, names, xCount, options);
		}

		/// <summary>
		/// Returns the cell the host clicked, else the selection it was given.
		/// </summary>
		public static int SelectionGrid (int selected, string[] texts, int xCount, params GUILayoutOption[] options)
		{
			for (int i = 0; i < texts.Length; i++) {
				if (texts[i] != string.Empty && GUI.Clicked(texts[i], null)) {
					selected = i;
				}
			}
			GUI.drawn.Add("gui grid " + string.Join("|", texts) + " selected " + selected);
			return selected;
		}
	}
}
