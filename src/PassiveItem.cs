/// <summary>
/// A passive item a hero can carry; itemTypes lists the four the particle library has effects
/// for. Sprites live at "items/" + name.
/// </summary>
public class PassiveItem : MonsterDef {

	public static PassiveItem[] itemTypes = {
		new PassiveItem { name = "ankhStaff", fileName = "items/ankhStaff", deathName = "Ankh Staff", description = "brings a fallen friend back to life" },
		new PassiveItem { name = "lifeSteal", fileName = "items/lifeSteal", deathName = "Life Steal", description = "hitting a monster heals you" },
		new PassiveItem { name = "acidBoots", fileName = "items/acidBoots", deathName = "Acid Boots", description = "walk through acid unharmed" },
		new PassiveItem { name = "lavaBoots", fileName = "items/lavaBoots", deathName = "Lava Boots", description = "walk through lava unharmed" }
	};
}
