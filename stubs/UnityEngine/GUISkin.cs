// Stand-in for the game engine's GUISkin: a set of named styles.
namespace UnityEngine
{
	/// <summary>
	/// Named GUI styles.
	/// </summary>
	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle FindStyle (string styleName)
		{
			foreach (GUIStyle s in customStyles) {
				if (s.name == styleName) {
					return s;
				}
			}
			return null;
		}

		/// <summary>
		/// Like FindStyle, but logs an error and gives an empty style when it is missing.
		/// </summary>
		public GUIStyle GetStyle (string styleName)
		{
			GUIStyle s = FindStyle(styleName);
			if (s == null) {
				Debug.LogError("Unable to find style '" + styleName + "' in skin '" + name + "'");
				return new GUIStyle();
			}
			return s;
		}
	}
}
