using UnityEngine;
using System.Collections.Generic;
using RL;

/// <summary>
/// A character on the grid (hero, monster, NPC or label): its def, health, types and cell. Moves
/// are queued as tweens in TweenManager and play on its StartPlay.
/// </summary>
public class RLCharacter : MonoBehaviour {

	/// <summary>
	/// Move types. The heroes keep the order of MonsterDef.characterDefs, which the score rows
	/// sort portraits by.
	/// </summary>
	public enum RLTypes {
		PLAYER, MONSTER, CHEST, ACTION_PICKUP, HEALTH_PICKUP, GOLD_PICKUP,
		MONSTER_CHASE, MONSTER_WANDER_LOS, MONSTER_WANDER_CHASE, MONSTER_DISTANCE_DIRECTIONAL,
		MONSTER_WALL_BOUNCE, MONSTER_WALL_TURN, MONSTER_WALL_TURN_CHASE, MONSTER_WAIT_CHASE,
		MONSTER_WAIT, MONSTER_PLAYER_COPY, MONSTER_CHASE_DISTANCE_FIRE, MONSTER_SWAP,
		MONSTER_MAKE_ICE, MONSTER_NO_MOVE,
		BARBARIAN, WARRIOR, ARCHER, PRIEST, NINJA, MAGE, ICEMAGE, BUILDER, ASTRAL, MINER, NECROMANCER
	}

	public MonsterDef def;
	public int health;
	public RLTypes type;
	/// <summary>
	/// Types added with AddType, besides type.
	/// </summary>
	public List<RLTypes> types = new List<RLTypes>();
	/// <summary>
	/// -1 when not forced.
	/// </summary>
	public int tempHeight = -1;
	/// <summary>
	/// Kept on the character's position every frame.
	/// </summary>
	public TextMesh textDisplay;
	public Vector2i positionI;

	void Update () {
		if (textDisplay != null) {
			textDisplay.transform.position = transform.position;
		}
	}

	public void AddType (RLTypes t) {
		types.Add(t);
	}

	public void SetPositionImmediate (int x, int y) {
		positionI = new Vector2i(x, y);
		transform.position = new Vector3(x, y, 0);
	}

	/// <summary>
	/// Moves the character to x,y in map (when given: its old cell is cleared if it held this
	/// character) and queues the move tween; callback (may be null) runs when the tween ends.
	/// </summary>
	public void SetPosition (int x, int y, CharacterMap map, System.Action callback) {
		if (map != null) {
			if (map[positionI.x, positionI.y] == this) {
				map[positionI.x, positionI.y] = null;
			}
			map[x, y] = this;
		}
		positionI = new Vector2i(x, y);
		TweenManager.instance().Add(transform, new Vector3(x, y, 0), callback);
	}

	public void Show () {
		GetComponent<SpriteRenderer>().enabled = true;
	}

	public void HideImmediate () {
		GetComponent<SpriteRenderer>().enabled = false;
	}

	/// <summary>
	/// Adds a child drawn over the character with the sprite at path; returns it.
	/// </summary>
	public GameObject AddSprite (string path) {
		GameObject go = new GameObject(path);
		SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
		sr.sprite = SpriteFinder.FindSprite(path);
		sr.sortingOrder = GetComponent<SpriteRenderer>().sortingOrder + 1;
		go.transform.position = transform.position;
		go.transform.parent = transform;
		return go;
	}
}
