// Stand-in for the game engine's GUIStyle: only its name matters here.
namespace UnityEngine
{
	/// <summary>
	/// A named GUI style.
	/// </summary>
	public class GUIStyle
	{
		public string name = string.Empty;
	}
}
