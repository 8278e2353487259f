// Stand-in for the game engine's SerializeField attribute.
namespace UnityEngine
{
	/// <summary>
	/// Marks a private field that Instantiate copies.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute
	{
	}
}
