/// <summary>
/// An integer grid cell; two cells are equal when their x and y are.
/// </summary>
public struct Vector2i {
	public int x;
	public int y;

	public Vector2i (int x, int y) {
		this.x = x;
		this.y = y;
	}

	public static Vector2i operator + (Vector2i a, Vector2i b) {
		return new Vector2i(a.x + b.x, a.y + b.y);
	}
}
