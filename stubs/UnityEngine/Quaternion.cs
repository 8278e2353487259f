// Stand-in for the game engine's Quaternion: keeps the Euler angles it was made from.
namespace UnityEngine
{
	/// <summary>
	/// A rotation, held as Euler angles in degrees.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}
}
