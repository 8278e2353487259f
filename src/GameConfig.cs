/*
 * Global tuning values read as static fields: health and action caps and pickup amounts, potions
 * per level as low/high pairs, starting character stats and count, and feature flags.
 */
using UnityEngine;

public class GameConfig {

	public static int MAX_HEALTH = 4;
	public static int HEALTH_PICKUP_VALUE = 1;
	public static int MAX_ACTIONS = 4;
	public static int ACTION_PICKUP_VALUE = 1;
	public static int ACTION_POTIONS_PER_LEVEL_LOW = 2;
	public static int ACTION_POTIONS_PER_LEVEL_HIGH = 2;
	public static int HEALTH_POTIONS_PER_LEVEL_LOW = 1;
	public static int HEALTH_POTIONS_PER_LEVEL_HIGH = 1;
	public static int WAITING_CHARACTER_ACTIONS = 1;
	public static int INITIAL_CHARACTER_HEALTH = 2;
	/// <summary>
	/// With no initializer, this starts at 0 and the two flags below start at false.
	/// </summary>
	public static int INITIAL_CHARACTER_ACTIONS;
	public static bool PASSIVES_EVERY_LEVEL;
	public static bool WAITING_EVERY_LEVEL;
	public static bool HAS_EXIT_PUZZLE  = true;
	public static int INITIAL_NUMBER_OF_CHARACTERS = 2;
}
