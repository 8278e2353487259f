namespace RL
{
	/// <summary>
	/// An RLCharacter per world cell (offset as in Map); reads outside give null, writes outside
	/// are ignored.
	/// </summary>
	public class CharacterMap : CellGrid<RLCharacter>
	{
		public CharacterMap (int w, int h, int offsetX = 0, int offsetY = 0) : base(w, h, offsetX, offsetY) {
		}
	}
}
