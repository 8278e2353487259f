namespace RL
{
	/// <summary>
	/// An RLCharacter per world cell (offset as in Map); reads outside give null, writes outside
	/// are ignored.
	/// </summary>
	public class CharacterMap
	{
		RLCharacter[,] cells;
		int offsetX;
		int offsetY;

		public CharacterMap (int w, int h, int offsetX = 0, int offsetY = 0) {
			cells = new RLCharacter[w, h];
			this.offsetX = offsetX;
			this.offsetY = offsetY;
		}

		bool Inside (int x, int y) {
			x += offsetX;
			y += offsetY;
			return x >= 0 && y >= 0 && x < cells.GetLength(0) && y < cells.GetLength(1);
		}

		public RLCharacter this[int x, int y] {
			get { return Inside(x, y) ? cells[x + offsetX, y + offsetY] : null; }
			set {
				if (Inside(x, y)) {
					cells[x + offsetX, y + offsetY] = value;
				}
			}
		}
	}
}
