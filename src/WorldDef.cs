using RL;

/// <summary>
/// A world of the game: its name (a score's world), its score value (the game-over bar position
/// is level + 4 * score value) and the stairs that lead to it.
/// </summary>
public class WorldDef {
	public string name;
	public int scoreValue;
	public Objects stairs;

	public static WorldDef village = new WorldDef { name = "village", scoreValue = 0, stairs = Objects.STAIRS_TO_VILLAGE };
	public static WorldDef dungeon = new WorldDef { name = "dungeon", scoreValue = 0, stairs = Objects.STAIRS_TO_DUNGEON };
	public static WorldDef ice = new WorldDef { name = "ice", scoreValue = 1, stairs = Objects.STAIRS_TO_ICE };
	public static WorldDef tech = new WorldDef { name = "tech", scoreValue = 2, stairs = Objects.STAIRS_TO_TECH };
	public static WorldDef desert = new WorldDef { name = "desert", scoreValue = 3, stairs = Objects.STAIRS_TO_DESERT };

	/// <summary>
	/// The world those stairs lead to, or null for any other value.
	/// </summary>
	public static WorldDef GetWorldWithStairType (Objects stairs) {
		foreach (WorldDef w in new WorldDef[] { village, dungeon, ice, tech, desert }) {
			if (w.stairs == stairs) {
				return w;
			}
		}
		return null;
	}
}
