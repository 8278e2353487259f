using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RL;

/// <summary>
/// Base of the playable levels: the turn state machine's player, dialog and monster steps, the
/// maps and the characters. The player is the first of characters. Subclasses build fsm and the
/// maps and declare Awake, Start and Update themselves.
/// </summary>
public class AllTogether : MonoBehaviour {
	public FsmSystem fsm;
	public AudioTriggerSystem audiosys;
	public Replay replay;
	public WorldDef currentWorld;
	public Map map;
	public CharacterMap characterMap;
	public CharacterMap monsterMap;
	public List<RLCharacter> monsters;
	public List<RLCharacter> pickups;
	public List<RLCharacter> characters = new List<RLCharacter>();
	/// <summary>
	/// Music FinishGen plays looping, when set.
	/// </summary>
	public string musicOverride;
	public string dialogToDisplay = string.Empty;
	public HudParentComponent hud;

	/// <summary>
	/// The AllTogether of the running scene.
	/// </summary>
	public static AllTogether instance () {
		return (AllTogether)FindObjectOfType(typeof(AllTogether));
	}

	/// <summary>
	/// A new character object under parent on cell x,y with a SpriteRenderer, hidden until Show.
	/// </summary>
	public static RLCharacter CreateCharacter (int x, int y, char glyph, RLCharacter.RLTypes type, MonsterDef def, Transform parent) {
		GameObject go = new GameObject(type.ToString());
		go.transform.parent = parent;
		go.AddComponent<SpriteRenderer>().enabled = false;
		RLCharacter character = go.AddComponent<RLCharacter>();
		character.type = type;
		character.def = def;
		character.SetPositionImmediate(x, y);
		return character;
	}

	static void ApplyDef (RLCharacter character, MonsterDef def) {
		character.def = def;
		character.health = def.startingHealth;
		character.GetComponent<SpriteRenderer>().sprite = SpriteFinder.FindSprite(def.GetFileNameWithHealthAndDirection());
	}

	/// <summary>
	/// Gives character the def, its starting health and sprite, and an ActionCounter.
	/// </summary>
	public static RLCharacter CreatePlayerCharacter (RLCharacter character, MonsterDef def) {
		ApplyDef(character, def);
		ActionCounter counter = character.gameObject.AddComponent<ActionCounter>();
		counter.maxActions = GameConfig.MAX_ACTIONS;
		counter.actionsRemaining = GameConfig.INITIAL_CHARACTER_ACTIONS;
		return character;
	}

	/// <summary>
	/// A monster of def on x,y, put in monsterMap; the caller adds it to monsters.
	/// </summary>
	public RLCharacter AddMonsterAtPosition (int x, int y, MonsterDef def, Transform parent) {
		RLCharacter monster = CreateCharacter(x, y, 'M', def.moveType, def, parent);
		ApplyDef(monster, def);
		monsterMap[x, y] = monster;
		return monster;
	}

	/// <summary>
	/// One arrow key is one step of the player: a bump, a block, or a move that ends the turn
	/// (Complete) or takes the stairs (HandleExit). Space uses the special action.
	/// </summary>
	public void PlayerUpdate () {
		if (Input.GetKeyDown(KeyCode.Space)) {
			if (RunActions(false)) {
				fsm.PerformTransition(FsmTransitionId.Complete);
			}
			return;
		}
		Vector2i step;
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			step = new Vector2i(0, 1);
		} else if (Input.GetKeyDown(KeyCode.DownArrow)) {
			step = new Vector2i(0, -1);
		} else if (Input.GetKeyDown(KeyCode.LeftArrow)) {
			step = new Vector2i(-1, 0);
		} else if (Input.GetKeyDown(KeyCode.RightArrow)) {
			step = new Vector2i(1, 0);
		} else {
			return;
		}
		RLCharacter player = characters[0];
		Vector2i to = player.positionI + step;
		RLCharacter monster = monsterMap[to.x, to.y];
		if (monster != null) {
			if (monster.def.customOnBump && CustomOnBump(monster)) {
				return;
			}
			if (monster.def.dialogBox != string.Empty) {
				dialogToDisplay = monster.def.dialogBox;
				fsm.PerformTransition(FsmTransitionId.Dialog);
			}
			return;
		}
		if (!map.IsWalkable(to.x, to.y)) {
			return;
		}
		player.SetPosition(to.x, to.y, characterMap, null);
		long stairs = (long)(map.GetTile(to.x, to.y) & Objects.STAIRS);
		if (stairs != 0) {
			// The step plays before the exit, which may wait before loading.
			TweenManager.instance().StartPlay(x => { });
			HandleExit(stairs);
		} else {
			fsm.PerformTransition(FsmTransitionId.Complete);
		}
	}

	/// <summary>
	/// True when the player's ActionCounter has an action left; unless asTest it is spent.
	/// </summary>
	protected virtual bool RunActions (bool asTest) {
		ActionCounter counter = characters[0].GetComponent<ActionCounter>();
		if (counter.actionsRemaining <= 0) {
			return false;
		}
		if (!asTest) {
			counter.actionsRemaining--;
		}
		return true;
	}

	/// <summary>
	/// Space, Return or an arrow key closes the dialog.
	/// </summary>
	public void DialogUpdate () {
		if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) ||
			Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow) ||
			Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow)) {
			dialogToDisplay = string.Empty;
			fsm.PerformTransition(FsmTransitionId.Complete);
		}
	}

	/// <summary>
	/// The monsters' turn: counts down every CooldownComponent of the characters and monsters,
	/// then plays the queued tweens and performs Complete when they end.
	/// </summary>
	public void MonsterProcess () {
		List<RLCharacter> all = new List<RLCharacter>(characters);
		all.AddRange(monsters);
		foreach (RLCharacter c in all) {
			foreach (CooldownComponent cooldown in c.GetComponents<CooldownComponent>()) {
				cooldown.CooldownTick();
			}
		}
		TweenManager.instance().StartPlay(x => fsm.PerformTransition(FsmTransitionId.Complete));
	}

	/// <summary>
	/// Ends a level's set-up: after one frame, musicOverride (when set) plays as looping music.
	/// </summary>
	public IEnumerator FinishGen () {
		yield return null;
		if (!string.IsNullOrEmpty(musicOverride)) {
			AudioTriggerSystem.instance().QueueClip(musicOverride);
			AudioTriggerSystem.instance().PlayQueue(true, 1);
		}
	}

	/// <summary>
	/// Stores the stairs as "initialStairs" and loads allTogether.
	/// </summary>
	protected virtual void HandleExit (long stairs) {
		PlayerPrefs.SetInt("initialStairs", (int)stairs);
		Application.LoadLevel("allTogether");
	}

	/// <summary>
	/// Called when the player bumps a monster whose def has customOnBump; true when it handled
	/// the bump.
	/// </summary>
	protected virtual bool CustomOnBump (RLCharacter monster) {
		return false;
	}

	/// <summary>
	/// Stores the run in "SavedGame": the current world's stairs (0 when none), then per party
	/// character ";name,x,y,health".
	/// </summary>
	public void Save () {
		string saved = (currentWorld == null ? 0 : (long)currentWorld.stairs).ToString();
		foreach (RLCharacter c in characters) {
			saved += ";" + c.def.name + "," + c.positionI.x + "," + c.positionI.y + "," + c.health;
		}
		PlayerPrefs.SetString("SavedGame", saved);
	}
}
