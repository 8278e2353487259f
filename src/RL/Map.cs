namespace RL
{
	/// <summary>
	/// The Objects flags of every cell, addressed by world cell: the offset brings the smallest
	/// cell to index 0. Cells outside read as EMPTY and are not walkable.
	/// </summary>
	public class Map : CellGrid<Objects>
	{
		bool[,] open;

		public Map (int w, int h, int offsetX = 0, int offsetY = 0) : base(w, h, offsetX, offsetY) {
		}

		/// <summary>
		/// A cell outside the map is ignored.
		/// </summary>
		public void SetTile (int x, int y, Objects o) {
			this[x, y] = o;
			open = null;
		}

		public Objects GetTile (int x, int y) {
			return this[x, y];
		}

		/// <summary>
		/// False outside the map or on WALL and HARD_WALL; reads the cache of walkable cells,
		/// rebuilding it when it was dropped.
		/// </summary>
		public bool IsWalkable (int x, int y) {
			if (!Inside(x, y)) {
				return false;
			}
			if (open == null) {
				open = new bool[cells.GetLength(0), cells.GetLength(1)];
				for (int i = 0; i < cells.GetLength(0); i++) {
					for (int j = 0; j < cells.GetLength(1); j++) {
						open[i, j] = (cells[i, j] & Objects.CANTWALK) == 0;
					}
				}
			}
			return open[x + offsetX, y + offsetY];
		}

		public void ClearOpenCache () {
			open = null;
		}
	}
}
