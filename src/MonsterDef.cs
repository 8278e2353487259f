/*
 * Defines one record type that describes monsters, floor tiles, NPCs, pickups, unlock entries and
 * playable characters as public fields with defaults, plus static tables of ready-made instances
 * built with object initializers. The lookup methods scan a table in array order and hand back the
 * stored instance itself or null, so every caller shares the same objects. GetFileName and
 * GetFileNameWithHealthAndDirection derive a resource-style name from name, fileName,
 * spriteHealth, startingHealth and directions. GetUnlockedCharacters refreshes unlock state
 * through Unlock before filtering characterDefs by name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lets Unity serialize instances, for example as nested fields of a component shown in the
/// inspector.
/// </summary>
[System.Serializable]
public class MonsterDef
{
	/// <summary>
	/// GetFileName falls back to this when fileName is empty, and GetDefWithName matches on it with
	/// an exact, case-sensitive comparison; names containing a slash such as "desert/cobra" double
	/// as paths when no fileName is set.
	/// </summary>
	public  string name = string.Empty ;
	/// <summary>
	/// Kept by every def that doesn't set its own; the first monsterDefs entry overrides it with an
	/// empty string instead.
	/// </summary>
	public  string deathName = "who the hell knows";
	public  int sx= 0;
	public  int sy= 0;
    /// <summary>
    /// The tables hold shared instances and the lookups return them without copying, so a write to
    /// this mutable field is seen by every later user of the same def.
    /// </summary>
    public int currentMove = 0;
	/// <summary>
	/// Defaults to MONSTER_CHASE, so a def that never sets it, such as every unlockDefs entry and
	/// the snail entry that fills moveGroup instead, still reports MONSTER_CHASE to GetDefWithType.
	/// </summary>
	public  RLCharacter.RLTypes moveType = RLCharacter.RLTypes.MONSTER_CHASE;
	/// <summary>
	/// Each instance gets its own empty list from this initializer; among the shown defs only the
	/// ice snail fills it, with three types.
	/// </summary>
	public  List<RLCharacter.RLTypes> moveGroup = new List<RLCharacter.RLTypes> ();
	public  bool hasTurnCount = false;
	public  Color color = Color.white;
    public  bool hasFireCount = false;
	public  string description;
	public  bool isPassable = true;
	/// <summary>
	/// Empty means GetFileName uses name instead; set it when the asset differs from the lookup
	/// name, as "chase_tutorial" does to reuse "chase".
	/// </summary>
	public  string fileName = string.Empty ;
    public  bool isTile = false;
	public  bool canDisable = false;
	public  bool isWalkable = false;
	/// <summary>
	/// Set only on npcDefs entries in this file; every other def keeps it empty.
	/// </summary>
	public  string dialogBox = string.Empty ;
	/// <summary>
	/// The closed chest sets this to "chest_open", which is the name of a later entry in
	/// monsterDefs.
	/// </summary>
	public  string onDeathBecome = string.Empty  ;
    public  bool ignoreSpecials = false;
    public bool isShop = false;
    public int shopPrice = 0;
	public  bool invincible = false;
    /// <summary>
    /// Appended to the derived file name by GetFileNameWithHealthAndDirection when spriteHealth is
    /// true, so the chosen asset follows this value.
    /// </summary>
    public  int startingHealth = 2;
    public  int maxHealth = 4;
    public int moveCount = 1;
    public  int requiresCooldown = 0;
    /// <summary>
    /// Left null by every def shown here.
    /// </summary>
    public  int[] customSearchOrder = null;
    public  bool customOnBump = false;
    public  bool preferVertical = false;
    /// <summary>
    /// Stays -1 unless set; among the shown defs only the three directional distance towers set it,
    /// to 10.
    /// </summary>
    public  int forceHeight = - 1;
	public  bool locked = false;
    public  bool displayRed= false;
    public  bool isDistance = false;
    /// <summary>
    /// Null unless set; a non-null array of any content makes GetFileNameWithHealthAndDirection
    /// append " 0".
    /// </summary>
    public  int[] directions = null;
    /// <summary>
    /// Paired with isTile: the entries with isTile true set ACID, ICE, LAVA or CHASM here, all
    /// others keep LAND.
    /// </summary>
    public RL.Objects tile = RL.Objects.LAND;

    public bool attackFreeze = false;
    public bool attackKnockback = false;
    /// <summary>
    /// When true, GetFileNameWithHealthAndDirection appends startingHealth, giving for example
    /// "ice_world/ice block 3".
    /// </summary>
    public bool spriteHealth = false;
    public bool attackPoison = false;


    /// <summary>
    /// Lives outside every table, so GetDefWithName and GetMosterWithName never find it; callers
    /// must reach it through MonsterDef.ghost. It carries ICEMAGE and attackFreeze like the
    /// ice_mage entry in characterDefs.
    /// </summary>
    public static MonsterDef ghost =
		new MonsterDef
        {
            description = "ghost",
            name = "ghost",
            sx = 4,
            sy = 13,
            startingHealth = 1,
            moveType = RLCharacter.RLTypes.ICEMAGE,
            attackFreeze = true
        };

    /// <summary>
    /// Table searched by GetMosterWithName. Names here are all distinct, but many entries share a
    /// moveType, so GetDefWithType returns the earliest one: MONSTER_CHASE gives "chase" and
    /// MONSTER_NO_MOVE gives "acid". Inserting an entry above an existing one of the same type
    /// changes what that lookup returns.
    /// </summary>
    public static MonsterDef[] monsterDefs = {
		new MonsterDef
		{
			// Blanks deathName explicitly rather than keeping the default text.
			description = "random until LOS",
			name = "bad guard",
			deathName = string.Empty,
			sx = 4,
			sy = 2,
			moveType = RLCharacter.RLTypes.MONSTER_WANDER_LOS,
		},
		new MonsterDef
		{
			description = "random until distance",
			name = "alert guard",
			sx = 4,
			sy = 6,
			moveType = RLCharacter.RLTypes.MONSTER_WANDER_CHASE,
		},
		new MonsterDef
		{
			description = "beware of dog",
			name = "chase",
			deathName = "Puppydog",
			sx = 4,
			sy = 7,
			moveType = RLCharacter.RLTypes.MONSTER_CHASE,
		},
		new MonsterDef
		{
			description = "beware of dog",
			name = "chase_tutorial",
			fileName = "chase",
			preferVertical = true,
			deathName = "Puppydog",
			sx = 4,
			sy = 7,
			moveType = RLCharacter.RLTypes.MONSTER_CHASE,
		},
		new MonsterDef
		{
			description = "weak chaser",
			name = "skeleton",
			fileName = "tech/spawner_skeleton",
			startingHealth = 1,
			deathName = "skeleton man",
			sx = 4,
			sy = 7,
			moveType = RLCharacter.RLTypes.MONSTER_CHASE,
		},
		new MonsterDef
		{   description = "chases after you, a bit of a bully",
			name = "yeti",
            fileName = "ice_world/yeti",
            deathName = "Iselphlat, the friendly yeti",
            sx = 4,
			sy = 7,
            attackKnockback = true,
			moveType = RLCharacter.RLTypes.MONSTER_CHASE,
		},
		new MonsterDef
		{   description = "runs after you really fast",
		name = "chase double",
		deathName = "Sihtric the Dog-Man",
		sx = 4,
		sy = 7,
		moveType = RLCharacter.RLTypes.MONSTER_CHASE,
		moveCount = 2
		},
		new MonsterDef
		{   description = "shoots fire. fire hurts.",
			name = "directional distance",
            deathName = "Flame tower",
			sx = 4,
            sy = 8,
			moveType = RLCharacter.RLTypes.MONSTER_DISTANCE_DIRECTIONAL,
			hasTurnCount = true,
            isDistance = true,
			canDisable = true,
            forceHeight = 10,
            directions = new int[] {0}
		},
		new MonsterDef
		{   description = "shoots a sort of ice fire.",
			name = "directional distance ice",
			fileName = "ice_world/directional distance",
            deathName = "Ice flame tower",
			sx = 4,
			sy = 8,
			moveType = RLCharacter.RLTypes.MONSTER_DISTANCE_DIRECTIONAL,
			hasTurnCount = true,
			isDistance = true,
            forceHeight = 10,
			canDisable = true,
            attackFreeze = true,
			directions = new int[] {0}
		},
        new MonsterDef
        {   description = "shoots fire diagonally",
            name = "directional distance diagonal",
            deathName = "Diagonal flame tower",
            sx = 4,
            sy = 8,
            moveType = RLCharacter.RLTypes.MONSTER_DISTANCE_DIRECTIONAL,
            hasTurnCount = true,
            isDistance = true,
            canDisable = true,
            forceHeight = 10,
            directions = new int[] {4}
        },
		new MonsterDef
		{   description = "back and forth, back and forth",
			name = "patrol",
            deathName = "Standard patrol monster",
			sx = 4,
			sy = 5,
			moveType = RLCharacter.RLTypes.MONSTER_WALL_BOUNCE,
			hasTurnCount = true,
            directions = new int[] {1}
		},
		new MonsterDef
		{   description = "around and around",
			name = "good patrol",
            deathName = "Vaguely clever patrol guard",
			sx = 4,
			sy = 4,
			moveType = RLCharacter.RLTypes.MONSTER_WALL_TURN,
			hasTurnCount = true,
		},
		new MonsterDef
		{   description = "going around in circles",
			name = "ice_world/patrol",
            deathName = "Snow patrol",
			sx = 4,
			sy = 4,
			moveType = RLCharacter.RLTypes.MONSTER_WALL_TURN,
			hasTurnCount = true,
			attackFreeze = true,
            requiresCooldown = 3,
			directions = new int[] {1}
		},
		new MonsterDef
		{   description = "goes around in circles\nuntil you get too close",
			name = "good patrol until distance",
            deathName = "Peekaboo",
			sx = 4,
			sy = 4,
			moveType = RLCharacter.RLTypes.MONSTER_WALL_TURN_CHASE,
			hasTurnCount = true,
		},
		new MonsterDef
		{   description = "wait chaser",
			name = "basic_bot",
			sx = 4,
			sy = 3,
			moveType = RLCharacter.RLTypes.MONSTER_WAIT_CHASE,
		},
		new MonsterDef
		{   description = "zealously protects the gold",
			name = "golden guard",
            deathName = "Golden Guard",
			sx = 4,
			sy = 3,
			moveType = RLCharacter.RLTypes.MONSTER_WAIT_CHASE,
		},
		new MonsterDef
		{   description = "wants to move like you",
			name = "player copy",
            deathName = "Munquisee Munquidoo",
			sx = 4,
			sy = 3,
            startingHealth = 1,
			moveType = RLCharacter.RLTypes.MONSTER_PLAYER_COPY,
		},
		new MonsterDef
		{   description = "tenacious, violent, best avoided",
			name = "ice_world/ice guard",
			deathName = "Lewis the Norse Warrior",
            startingHealth = 3,
			sx = 4,
			sy = 3,
			spriteHealth = true,
            displayRed = true,
			moveType = RLCharacter.RLTypes.MONSTER_CHASE,
		},
		new MonsterDef
		{   description = "stings with slow acting poison",
			name = "desert/scorpion",
			deathName = "Scorpion",
            startingHealth = 1,
			sx = 4,
			sy = 3,
			attackPoison = true,
			moveType = RLCharacter.RLTypes.MONSTER_CHASE,
		},
		new MonsterDef
		{   description = "shoots slow acting poison",
			name = "desert/cobra",
			deathName = "Cobra",
			startingHealth = 2,
			sx = 4,
			sy = 3,
			attackPoison = true,
            hasTurnCount = true,
			moveType = RLCharacter.RLTypes.MONSTER_CHASE_DISTANCE_FIRE,
		},
		new MonsterDef
		{   description = "swaps places with you.\nwill hurt you if you get close",
			name = "tech/swapper",
            deathName = "Sir Swapsalot",
			sx = 4,
			sy = 3,
			moveType = RLCharacter.RLTypes.MONSTER_SWAP,
		},
		new MonsterDef
		{   description = "bite contains slow acting poison",
			name = "desert/snake",
			deathName = "Coral snake",
			startingHealth = 2,
			sx = 4,
			sy = 3,
			attackPoison = true,
			moveType = RLCharacter.RLTypes.MONSTER_CHASE,
		},
		new MonsterDef
		{   description = "slow moving, leaves ice trail, doesn't like you",
			name = "ice_world/snail",
			deathName = "Ice snail",
			sx = 4,
			sy = 3,
			moveGroup =
			new List<RLCharacter.RLTypes> {
				RLCharacter.RLTypes.MONSTER_CHASE,
				RLCharacter.RLTypes.MONSTER_WAIT,
				RLCharacter.RLTypes.MONSTER_MAKE_ICE
			}
		},
		new MonsterDef
		{   description = "kinda burns.",
			name = "acid",
            deathName = "Pool of acid",
			sx = 4,
			sy = 3,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
			isTile = true,
            tile = RL.Objects.ACID,
		},
		new MonsterDef
		{   description = "breakable ice wall",
			name = "ice_world/ice block",
			spriteHealth = true,
            startingHealth = 3,
			sx = 4,
			sy = 3,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   description = "shoddy building work\neasily broken",
            deathName = "Builder wall",
			name = "builder_block",
			spriteHealth = true,
            startingHealth = 2,
			sx = 4,
			sy = 3,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
            ignoreSpecials = true,
		},
		new MonsterDef
		{   deathName = "Icy floor",
		    description = "you'll slide right across this",
			name = "ice",
			fileName = "ice_world/tile_ice",
			sx = 4,
			sy = 3,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
            isTile = true,
            tile = RL.Objects.ICE,
		},
		new MonsterDef
		{   description = "this will hurt you pretty bad",
			name = "lava",
            deathName = "Pool of lava",
			sx = 4,
			sy = 3,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
            isTile = true,
            tile = RL.Objects.LAVA,
		},
		new MonsterDef
		{   description = "this will kill you",
			name = "chasm",
            deathName = "hole in the ground",
			sx = 4,
			sy = 3,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
            isTile = true,
            tile = RL.Objects.CHASM,
		},
		new MonsterDef
		{   deathName = "Enemy Shell",
		    description = "a monster will come from here",
			name = "incoming enemy",
            fileName = "spawn_indicator",
            startingHealth = 1,
			sx = 4,
			sy = 3,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   description = "heart shop",
			name = "heart shop",
			startingHealth = 1,
			isShop = true,
			shopPrice = 5,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   description = "gives gold, summons a monster\n(or two or three)",
			deathName = "Treasure Chest",
			name = "chest_closed",
			startingHealth = 1,
			ignoreSpecials = true,
			onDeathBecome = "chest_open",
			moveType = RLCharacter.RLTypes.CHEST,
		},
		new MonsterDef
		{   deathName = "Opened Treasure Chest",
		    description = "you got gold & spawned a monster\n(or two or three)",
			name = "chest_open",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   deathName = "Floor Spikes",
		    description = "some spikes in the floor, watch yourself",
			name = "blocked floor active",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   deathName = "Former Floor Spikes",
		    description = "there used to be spikes here",
			name = "blocked floor inactive",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   deathName = "Pressure Plate",
		    description = "disables floor spikes",
			name = "pressure plate active",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   deathName = "Glowing Pressure Plate",
		    description = "disables mechanical monsters",
			name = "tech/pressure plate active",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   deathName = "Desert Treasure",
			description = "scarab of everlasting death",
			name = "scarab",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   deathName = "Tech World Treasure",
			description = "golden cog of despair",
			name = "cog",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   deathName = "Ice World Treasure",
			description = "diamond of corruption",
			name = "crown",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   deathName = "Catacombs Treasure",
			description = "crown of doom",
			name = "goblet",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   deathName = "Staircase",
			description = "takes you to the next level",
			name = "dungeon/stairs",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   deathName = "Staircase",
			description = "takes you to the next level",
			name = "tech/stairs",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   deathName = "Staircase",
			description = "takes you to the next level",
			name = "ice_world/stairs",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
		new MonsterDef
		{   deathName = "Staircase",
			description = "takes you to the next catacombs level",
			name = "desert/stairs",
			invincible = true,
			ignoreSpecials = true,
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		}
	};

	/// <summary>
	/// NPC table. The first entry sets no name, so its name stays empty and GetFileName returns its
	/// fileName; "text_monster" sets no fileName, so GetFileName returns "text_monster". All four
	/// report MONSTER_NO_MOVE, so GetDefWithType with that type returns the first entry.
	/// </summary>
	public static MonsterDef[] npcDefs = {
		new MonsterDef
		{   fileName = "overworld/hag",
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
			dialogBox = "So you would like to start from scratch? A dangerous decision, but understandable. Please go stand on the altar to clear your memory.",
		},
		new MonsterDef
		{   name = "options_screen",
			fileName = "overworld/NPCoptions_screen",
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
			dialogBox = "I can help you attune for the journey.",
			customOnBump = true,
		},
		new MonsterDef
		{   name = "local_highscore",
			fileName = "overworld/NPClocal_highscore",
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
			dialogBox = "See how your predecessors fared",
			customOnBump = true,
		},
		new MonsterDef
		{   name = "text_monster",
			moveType = RLCharacter.RLTypes.MONSTER_NO_MOVE,
		},
	};
	
	/// <summary>
	/// Pickup table. "action" and "action_empty" share ACTION_PICKUP and "health" and
	/// "health_empty" share HEALTH_PICKUP, so GetDefWithType returns "action" or "health" and the
	/// _empty variants are reachable only by name.
	/// </summary>
	public  static  MonsterDef [] pickupDefs = { 
		new MonsterDef
		{   name = "action",
		    deathName = "Action Potion",
		    description = "realise your full potential\nlets you use your special power",
			sx = 4,
			sy = 15,
			moveType = RLCharacter.RLTypes.ACTION_PICKUP,
		},
		new MonsterDef
		{   deathName = "Health Potion",
			description = "makes you and your friends healthier",
			name = "health",
			sx = 4,
			sy = 16,
			moveType = RLCharacter.RLTypes.HEALTH_PICKUP,
		},
		new MonsterDef
		{   deathName = "Action Potion",
		    description = "realise your full potential",
			name = "action_empty",
			sx = 4,
			sy = 17,
			moveType = RLCharacter.RLTypes.ACTION_PICKUP,
		},
		new MonsterDef
		{   name = "health_empty",
			sx = 4,
			sy = 18,
			moveType = RLCharacter.RLTypes.HEALTH_PICKUP,
		},
		new MonsterDef
		{   deathName = "Gold",
		    description = "collect gold for prestige\nfund the benevolent village council",
			name =	"gold",
			sx = 4,
			sy = 20,
			moveType = RLCharacter.RLTypes.GOLD_PICKUP,
		}
	};

	/// <summary>
	/// Unlock table. No entry sets moveType, so GetDefWithType here returns "ice_mage" for
	/// MONSTER_CHASE and null for any other type. Each lockhint entry uses the base character's
	/// name as fileName, so GetFileName on "builder_lockhint" yields "builder".
	/// </summary>
	public  static  MonsterDef [] unlockDefs = { 
		new MonsterDef
		{   name = "ice_mage" ,
			deathName = "Ice Mage" ,
			description = "use the power of frozen water",
			locked = true
		},
		new MonsterDef
		{   name = "builder",
			deathName = "Builder" ,
			description = "will build for survival",
			locked = true
		},
		new MonsterDef
		{   name = "miner",
			deathName = "Miner" ,
			description = "dig your way out",
			locked = true
		},
		new MonsterDef
		{   name = "astral",
			deathName = "Astral" ,
			description = "rise above any situation",
			locked = true
		},
		new MonsterDef
		{   name = "necromancer",
			deathName = "Necromancer" ,
			description = "raise the dead for fun and profit",
			locked = true
		},
		new MonsterDef
		{   name = "ice_mage_lockhint",
			fileName = "ice_mage",
			deathName = "???" ,
			description = "capture the ice world treasure to unlock",
			locked = true
		},
		new MonsterDef
		{   name = "builder_lockhint",
			fileName = "builder",
			deathName = "???" ,
			description = "finish the game with the Barbarian to unlock",
			locked = true
		},
		new MonsterDef
		{   name = "miner_lockhint",
			fileName = "miner",
			deathName = "???" ,
			description = "capture the tech world treasure to unlock",
			locked = true
		},
		new MonsterDef
		{   name = "astral_lockhint",
			fileName = "astral",
			deathName = "???" ,
			description = "finish the game to unlock",
			locked = true
		},
		new MonsterDef
		{   name = "necromancer_lockhint",
			fileName = "necromancer",
			deathName = "???" ,
			description = "finish the game with less than\n40 gold to unlock",
			locked = true
		}
	};

    /// <summary>
    /// Playable characters, in the order GetUnlockedCharacters keeps. Each entry has a distinct
    /// moveType, so GetDefWithType maps a character type to exactly one def here, and each name is
    /// what Unlock.isCharUnlocked receives. Overworld.Start takes element 0, so reordering changes
    /// the overworld character.
    /// </summary>
    public static  MonsterDef [] characterDefs = { 
		new MonsterDef
		{   description = "knocks monsters away\nconsidered ignorant by the Council",
			name = "barbarian" ,
			deathName = "Barbarian" ,
			sx = 4,
			sy = 13,
			moveType = RLCharacter.RLTypes.BARBARIAN
		},
		new MonsterDef
		{   description = "hits monsters twice\nfights instinctively, overcoming reservations\nabout the wisdom of the Council",
			name = "warrior" ,
			deathName = "Warrior" ,
			sx = 4,
			sy = 13,
			moveType = RLCharacter.RLTypes.WARRIOR
		},
		new MonsterDef
		{   description = "shoots arrows, straight and true\na master of the woods,\nshe feels uncomfortable here",
			name = "archer" ,
			deathName = "Archer" ,
			sx = 4,
			sy = 10,
			moveType = RLCharacter.RLTypes.ARCHER
		},
		new MonsterDef
		{   description = "heals friends through spritual guidance\na bit worthy, kind of annoying",
			name = "priest" ,
			deathName = "Priest" ,
			sx = 4,
			sy = 14,
			moveType = RLCharacter.RLTypes.PRIEST
		},
		new MonsterDef
		{   description = "moves through enemies\n13th generation martial arts practitioner\nthe 14th awaits at home",
			name = "ninja" ,
			deathName = "Ninja" ,
			sx = 4,
			sy = 12,
			moveType = RLCharacter.RLTypes.NINJA
		},
		new MonsterDef
		{   description = "attacks diagonally at distance\nonly Council member to join the Cooperative\nold-fashioned centre-right politician",
			name = "mage" ,
			deathName = "Mage" ,
			sx = 4,
			sy = 11,
			moveType = RLCharacter.RLTypes.MAGE
		},
		new MonsterDef
		{   description = "shoots ice diagonally\nfeels marginalised by villagers for \npracticing ice magic",
			name = "ice_mage" ,
			deathName = "Ice Mage" ,
			sx = 4,
			sy = 13,
			moveType = RLCharacter.RLTypes.ICEMAGE,
            attackFreeze = true
		},
		new MonsterDef
		{   description = "builds walls around her\noften roped into working for free",
			name = "builder" ,
			deathName = "Builder" ,
			sx = 4,
			sy = 12,
			moveType = RLCharacter.RLTypes.BUILDER
		},
		new MonsterDef
		{   description = "walks through walls\nstruggles against culturally engrained\nanti-astral prejudice",
			name = "astral" ,
			deathName = "Astral Walker" ,
			sx = 4,
			sy = 13,
			moveType = RLCharacter.RLTypes.ASTRAL
		},
		new MonsterDef
		{   description = "breaks through the walls around him\nquiet, fragile, expresses himself\nwith his icepick",
			name = "miner" ,
			deathName = "Miner" ,
			sx = 4,
			sy = 12,
			moveType = RLCharacter.RLTypes.MINER
		},
		new MonsterDef
		{   description = "raises a skeleton from the dead\ncurrently lobbying for necromancy\npolicy change",
			name = "necromancer" ,
			deathName = "Necromancer" ,
			sx = 4,
			sy = 11,
			moveType = RLCharacter.RLTypes.NECROMANCER
		}
	};

	/// <summary>
	/// Returns fileName when it differs from string.Empty, otherwise name: "skeleton" gives
	/// "tech/spawner_skeleton" and "patrol" gives "patrol". A null fileName also differs from
	/// string.Empty, so it would be returned as null. Being virtual, overrides also change
	/// GetFileNameWithHealthAndDirection.
	/// </summary>
	public virtual string GetFileName()
	{
		if ( fileName != string.Empty )
			return fileName;

		return name;
	}


	/// <summary>
	/// Starts from GetFileName and appends space-separated suffixes, health first and then the
	/// direction value.
	/// </summary>
	public virtual string GetFileNameWithHealthAndDirection()
	{
		string s = GetFileName ();
		// "builder_block" has spriteHealth with startingHealth 2, so it becomes "builder_block 2".
		if (spriteHealth)
						s = s + " " + startingHealth;

        // Only null-ness is checked and the literal 0 is appended: "ice_world/patrol" holds {1}
        // and still becomes "ice_world/patrol 0", while "directional distance" becomes
        // "directional distance 0".
        if(directions != null)
			s = s + " " + 0;

		// With neither flag, the plain GetFileName result comes back unchanged, as "chase" does.
		return s;
	}

	/// <summary>
	/// Linear scan in array order; the first exact match wins, so a duplicate name later in the
	/// array is never returned. The element itself comes back, not a copy. A null defs array makes
	/// the foreach throw NullReferenceException.
	/// </summary>
	public static MonsterDef GetDefWithName(string name, MonsterDef[] defs)
	{
		foreach(MonsterDef d in defs)
		{
			if(d.name == name)
				return d;
		}

		// Reached for an empty array or when no name matches; callers must handle null.
		return null;
	}

	/// <summary>
	/// Builds a fresh array on each call, so callers may keep or change it without touching
	/// characterDefs, though its elements remain the shared defs.
	/// </summary>
	public static MonsterDef[] GetUnlockedCharacters()
	{
		// Runs on every call, before the loop, so the filter sees unlock state as it stands now
		// rather than from an earlier call.
		Unlock.SetUnlockStates ();
		// Stays empty when nothing is unlocked, giving a zero-length array rather than null.
		List<MonsterDef> ret = new List<MonsterDef> ();

		foreach(MonsterDef d in characterDefs)
		{
			// Filters by name, so a characterDefs name must match the key Unlock expects for that
			// character to appear.
			if(Unlock.isCharUnlocked(d.name))
				ret.Add(d);
		}

		// Keeps characterDefs order: with barbarian and archer unlocked the result is barbarian
		// then archer.
		return ret.ToArray ();
	}

	/// <summary>
	/// Searches monsterDefs only, so names from npcDefs, pickupDefs, unlockDefs or characterDefs,
	/// and ghost, give null here.
	/// </summary>
	public static MonsterDef GetMosterWithName(string name)
	{
		return GetDefWithName (name, monsterDefs);
	}

	/// <summary>
	/// Same first-match scan as GetDefWithName, keyed on moveType; since moveType defaults to
	/// MONSTER_CHASE, defs that never set it also match that type.
	/// </summary>
	public static MonsterDef GetDefWithType(RLCharacter.RLTypes t, MonsterDef[] defs)
	{
		foreach(MonsterDef d in defs)
		{
			if(d.moveType == t)
				return d;
		}
		
		// Returned for an empty array or when no entry has type t.
		return null ;
	}
}
