namespace RL
{
	/// <summary>
	/// A value per world cell: the offset brings the smallest cell to index 0. Reads outside give
	/// the default value, writes outside are ignored.
	/// </summary>
	public class CellGrid<T>
	{
		protected T[,] cells;
		protected int offsetX;
		protected int offsetY;

		public CellGrid (int w, int h, int offsetX, int offsetY) {
			cells = new T[w, h];
			this.offsetX = offsetX;
			this.offsetY = offsetY;
		}

		protected bool Inside (int x, int y) {
			x += offsetX;
			y += offsetY;
			return x >= 0 && y >= 0 && x < cells.GetLength(0) && y < cells.GetLength(1);
		}

		public T this[int x, int y] {
			get { return Inside(x, y) ? cells[x + offsetX, y + offsetY] : default(T); }
			set {
				if (Inside(x, y)) {
					cells[x + offsetX, y + offsetY] = value;
				}
			}
		}
	}
}
