/*
 * Holds bit flags for what a map cell contains. They are stored as a long so several can be OR-ed
 * into one value. Composite masks group related flags so a single AND tests a whole family.
 * TileType is a separate sequential enum.
 */
using System;

namespace RL
{
  /// <summary>
  /// Flags makes combined values print as lists of names; test membership with (cell &amp; mask) !=
  /// 0.
  /// </summary>
  [Flags][System.Serializable]
  public enum Objects: long
  {
    EMPTY          = 0,
    OPEN           = 1 << 0,
    /// <summary>
    /// An alias that shares OPEN's bit, not a separate flag.
    /// </summary>
    LAND           = OPEN,
    WALL           = 1 << 1,
    HARD_WALL      = 1 << 2,
    ACID           = 1 << 3,
    LAVA           = 1 << 4,
    CHASM          = 1 << 5,
    /// <summary>
    /// Bit 6 is not assigned to any value.
    /// </summary>
    ICE_1          = 1 << 7,
    ICE_2          = 1 << 8,
    ICE_3          = 1 << 9,
    ICE_4          = 1 << 10,
    ICE_5          = 1 << 11,
    /// <summary>
    /// Any of the five ice bits matches this mask, so (cell &amp; ICE) != 0 is true for every ice
    /// level.
    /// </summary>
    ICE            = ICE_1 | ICE_2 | ICE_3 | ICE_4 | ICE_5,
    PRESSURE_PLATE_INACTIVE = 1 << 12,
    PRESSURE_PLATE_ACTIVE = 1 << 13,
    TECH_PRESSURE_PLATE_INACTIVE = 1 << 14,
    TECH_PRESSURE_PLATE_ACTIVE = 1 << 15,
    BLOCKED_ACTIVE         = 1 << 16,
    BLOCKED_INACTIVE       = 1 << 17,
    PRESSURE_PLATES=PRESSURE_PLATE_INACTIVE | PRESSURE_PLATE_ACTIVE | TECH_PRESSURE_PLATE_INACTIVE | TECH_PRESSURE_PLATE_ACTIVE,
    /// <summary>
    /// Example: a cell with LAVA | OPEN ANDed with this mask is nonzero, while a cell holding only
    /// PRESSURE_PLATE_ACTIVE gives zero.
    /// </summary>
    ENVIRONMENTAL_DAMAGE = ACID | LAVA | CHASM | ICE | BLOCKED_ACTIVE,

    STAIRS_TO_ICE    = 1 << 18,
    STAIRS_TO_DUNGEON = 1 << 19,
    STAIRS_TO_VILLAGE = 1 << 20,
    STAIRS_TO_TOWN = STAIRS_TO_VILLAGE,
    STAIRS_TO_TECH   = 1 << 21,
    STAIRS_TO_DESERT = 1 << 22,
    STAIRS = STAIRS_TO_ICE | STAIRS_TO_DUNGEON | STAIRS_TO_VILLAGE | STAIRS_TO_TECH | STAIRS_TO_DESERT,

    GOBLET = 1 << 23,
    CROWN  = 1 << 24,
    COG    = 1 << 25,
    SCARAB = 1 << 26,
    WIN = GOBLET | CROWN | COG | SCARAB,

    CANTWALK = WALL | HARD_WALL,

    PLAYER = 1 << 27,
    WAITING_PLAYER = 1 << 28,

    ACTION_PICKUP = 1 << 29,
    HEALTH_PICKUP = 1 << 30,
    /// <summary>
    /// The unsigned literal keeps bit 31 from becoming a negative int, which would sign-extend and
    /// set all upper bits of the long.
    /// </summary>
    GOLD_PICKUP = 1U << 31,
    PICKUP = ACTION_PICKUP | HEALTH_PICKUP | GOLD_PICKUP,
	
	//NOT a real object, just a convenience for what tiles we can't spawn to.
	NOSPAWN = WALL | HARD_WALL | ACID | LAVA | CHASM | ICE |
			  PRESSURE_PLATE_INACTIVE | PRESSURE_PLATE_ACTIVE | TECH_PRESSURE_PLATE_INACTIVE | TECH_PRESSURE_PLATE_ACTIVE |
			  BLOCKED_ACTIVE,
	
	WORLDOBJECTS =  ACID | LAVA | CHASM | ICE |
					BLOCKED_ACTIVE |
					PRESSURE_PLATE_ACTIVE | PRESSURE_PLATE_INACTIVE | TECH_PRESSURE_PLATE_ACTIVE | TECH_PRESSURE_PLATE_INACTIVE |
					GOBLET | CROWN | COG | SCARAB | WIN,
  }

  /// <summary>
  /// Numbered 0 to 14 in order, not as bits, so values cannot be combined, and TileType.OPEN (0)
  /// differs from Objects.OPEN (1).
  /// </summary>
  public enum TileType
  {
    OPEN,
    WALL,
    HARD_WALL,
    ACID,
    LAVA,
    PRESSURE_PLATE_INACTIVE,
    PRESSURE_PLATE_ACTIVE,
    BLOCKED_ACTIVE,
    BLOCKED_INACTIVE,
    CHANGE_LEFT,
    CHANGE_RIGHT,
    CHANGE_UP,
    CHANGE_DOWN,
    STAIRS_DOWN,
    GOBLET,
  }
}
