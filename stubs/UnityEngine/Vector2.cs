// Stand-in for the game engine's Vector2.
namespace UnityEngine
{
	/// <summary>
	/// A 2D point, such as a scroll position.
	/// </summary>
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}
}
