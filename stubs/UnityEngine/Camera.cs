// Stand-in for the game engine's Camera: a plain orthographic view of the screen.
namespace UnityEngine
{
	/// <summary>
	/// An orthographic camera; main is the first live enabled one.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (GameObject go in Engine.Live()) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.activeInHierarchy) {
						return c;
					}
				}
				return null;
			}
		}

		float PixelsPerUnit {
			get { return Screen.height / (2 * orthographicSize); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}

		internal bool Sees (Vector3 p)
		{
			Vector3 c = transform.position;
			return Mathf.Abs(p.x - c.x) <= orthographicSize * Screen.width / Screen.height + 0.5f && Mathf.Abs(p.y - c.y) <= orthographicSize + 0.5f;
		}
	}
}
