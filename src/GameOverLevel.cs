/*
 * Builds the end-of-run screen on the shared level machinery: a 7 by 3 room with two stairs, a
 * player or ghost character, and a panel showing gold, turns, level, killer, new unlocks and
 * portraits of joined characters. Awake puts the overlay graphics under the main camera before
 * Start calls GameOver, which fills them in. A two-state machine swaps Player and Monster turns,
 * and the monster turn only waits for tweens. Taking stairs loads the title screen or a new run
 * after one second, and best progress is saved.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using RL;

public class GameOverLevel : AllTogether {

	public GameObject editorParent;
	public RLCharacter playerCharacter;
	private GameOverGraphics gog;

	/// <summary>
	/// Entries that are already unlocked are removed in GameOver; the rest are stored and shown.
	/// </summary>
	public List<Unlock> unlockedThisRun;

	private void Awake() {
		gameObject.AddComponent<TouchInput>();
		audiosys = gameObject.AddComponent<AudioTriggerSystem>();
		gog = ((GameObject)Instantiate( Resources.Load("prefabs/GameOverGraphics"))).GetComponent<GameOverGraphics>();
		// Parenting to the camera at local zero keeps the panel fixed on screen.
		gog.transform.parent = Camera.main.transform;
		gog.transform.localPosition = Vector3.zero;
	}

	// Use this for initialization
	void Start () {
		replay = new Replay();

		GameOver ();
	}
	

	public void GameOver() {
		Camera.main.transform.position = new Vector3(3, 5.25f, -10);

		// Defaults the world so GetWorldWithStairType always gets a stair value.
		if (!PlayerPrefs.HasKey("currentWorld")) {
			PlayerPrefs.SetInt("currentWorld", (int)Objects.STAIRS_TO_TOWN);
		}

		Debug.Log((Objects)PlayerPrefs.GetInt("currentWorld"));
		currentWorld = WorldDef.GetWorldWithStairType((Objects)PlayerPrefs.GetInt("currentWorld"));

		int sx = 7;
		int sy = 3;

		characterMap = new CharacterMap(sx, sy);
		monsterMap = new CharacterMap(sx, sy);
		
		// Entering Monster runs MyMonsterProcess, which leads back to Player through Complete.
		FsmState monsterState = new FsmState(FsmStateId.Monster).WithBeforeEnteringAction(MyMonsterProcess).WithTransition(FsmTransitionId.Complete, FsmStateId.Player);
		fsm = new FsmSystem();
		// Update, below, drives the current state each frame; Complete hands the turn to Monster.
		fsm.AddState(new FsmState(FsmStateId.Player)
					 .WithUpdateAction(PlayerUpdate)
			.WithTransition(FsmTransitionId.Dialog, FsmStateId.Dialog)
			.WithTransition(FsmTransitionId.Complete,FsmStateId.Monster) 
			.WithTransition(FsmTransitionId.GameOver, FsmStateId.GameOver));
		fsm.AddState(monsterState);
		

		editorParent = new GameObject("editorParent");
		
		map = new Map(sx, sy);
				
		// With sx = 7 the stairs sit at (5,1) and (1,1), either side of the player at (3,1).
		map.SetTile(sx-2,1,Objects.STAIRS_TO_DUNGEON);
		map.SetTile(1,1,Objects.STAIRS_TO_VILLAGE);		
		

		monsters = new List<RLCharacter>();
		pickups = new List<RLCharacter>();
		
		// An empty score stands in when no run was recorded, so the displays below can read it.
		if (Scores.lastScore == null) {
			Scores.lastScore = new ScoreItem();
		}
		gog.goldDisplay.text = Scores.lastScore.gold.ToString();
		gog.turnsDisplay.text = Scores.lastScore.turns.ToString();
		// Levels are stored zero-based: levelReached 2 shows as "world 3".
		gog.levelDisplay.text = Scores.lastScore.world + " " + (Scores.lastScore.levelReached+1);
		
		// Walking backwards keeps RemoveAt from shifting unvisited entries.
		for(int i = unlockedThisRun.Count-1; i >= 0; i--) {
			if (unlockedThisRun[i].isUnlocked) {
				unlockedThisRun.RemoveAt(i);
			}
		}
		if (unlockedThisRun.Count > 0) {
			gog.unlockLine.SetActive(true);
			int unlockOffset = 0;
			foreach(Unlock item in unlockedThisRun) {
				var unlockerObject = gog.unlockObject;
				item.StoreUnlock();
				// The first unlock reuses the panel's object; later ones are clones shifted right
				// by their index, so the third sits 2 units over.
				if (unlockOffset != 0) {
					unlockerObject = (GameObject)Instantiate(unlockerObject, unlockerObject.transform.position + Vector3.right * unlockOffset, Quaternion.identity);
				}
				unlockerObject.SetActive(true);
				unlockerObject.GetComponent<SpriteRenderer>().sprite = SpriteFinder.FindSprite(item.unlockObjDisplay);
				unlockerObject.GetComponent<TooltipTrigger>().def = MonsterDef.GetDefWithName(item.name, MonsterDef.unlockDefs);
				unlockerObject.GetComponent<TooltipTrigger>().hud = GetComponent<AllTogether>().hud;
				unlockOffset++;
				GetComponent<AllTogether>().hud.infobox.transform.parent = transform;
				GetComponent<AllTogether>().hud.infobox.gameObject.SetActive(true);
			}
		} else {
			gog.unlockLine.SetActive(false);
		}
		
		
		MonsterDef killerInfo = MonsterDef.GetMosterWithName(Scores.lastScore.lastHit);
		
		if (killerInfo != null) {
			gog.enemyText.text = MonsterDef.GetMosterWithName(Scores.lastScore.lastHit).deathName;
			// Monsters with directions and both patrol kinds use their frame " 0" sprite; others
			// use the health-and-direction sprite name.
			if (killerInfo.directions != null || Scores.lastScore.lastHit == "patrol" || Scores.lastScore.lastHit == "ice_world/patrol") {
				gog.enemyDisplay.sprite = SpriteFinder.FindSprite(MonsterDef.GetMosterWithName(Scores.lastScore.lastHit).GetFileName() + " 0");
			} else {
				gog.enemyDisplay.sprite = SpriteFinder.FindSprite(MonsterDef.GetMosterWithName(Scores.lastScore.lastHit).GetFileNameWithHealthAndDirection());
			}
		}
		
		// A win hides the level, killer and prize lines, lifts gold and turns one unit, and shows
		// the winning character instead of the ghost.
		if (Scores.lastScore.won) {
			gog.levelDisplay.gameObject.SetActive(false);
			gog.titleText.text = "Congratulations.";
			gog.killedByLine.SetActive(false);
			gog.prizeLine.SetActive(false);
			gog.goldDisplay.transform.parent.localPosition += Vector3.up;
			gog.turnsDisplay.transform.parent.localPosition += Vector3.up;
			gog.MoveSkullToProgressBarPosition(15, true);
			
			playerCharacter = CreatePlayerCharacter(CreateCharacter(6, 3, 'W', RLCharacter.RLTypes.PLAYER, null, editorParent.transform), MonsterDef.GetDefWithName(Scores.lastScore.winningCharacter, MonsterDef.characterDefs));
			
			musicOverride = "menu_loop_win";
		} else {
			gog.SetHighScore(Scores.bestLevel);
			// Progress is levelReached plus four per world score value: level 2 in a world worth 1
			// gives 6.
			gog.MoveSkullToProgressBarPosition(Scores.lastScore.levelReached + currentWorld.scoreValue * 4, false);
			gog.prizeLine.SetActive(false);
			playerCharacter = CreatePlayerCharacter(CreateCharacter(6, 3, 'W', RLCharacter.RLTypes.PLAYER, null, editorParent.transform), MonsterDef.ghost);
			
			musicOverride = "menu_loop_lose";
		}
		
		playerCharacter.SetPositionImmediate(3, 1);
		playerCharacter.Show();
		playerCharacter.type = RLCharacter.RLTypes.ARCHER;
		
		int portraitOffset = 0;
		List<GameObject> instantiatedPortraits = new List<GameObject>();
		List<string> distinctPortraits = new List<string>();
		// Duplicate names are skipped; the first two fill the existing slots and later ones are
		// cloned along the slot-1-to-slot-2 step, the fourth at three steps.
		foreach(string portraitName in Scores.lastScore.charactersJoined) {
			if (distinctPortraits.Contains(portraitName)) continue;
			distinctPortraits.Add(portraitName);
			if (portraitOffset == 0) {
				gog.portrait1.GetComponent<SpriteRenderer>().sprite = SpriteFinder.FindSprite("interface/portrait_" + portraitName);
				instantiatedPortraits.Add(gog.portrait1);
			} else if (portraitOffset == 1) {
				gog.portrait2.GetComponent<SpriteRenderer>().sprite = SpriteFinder.FindSprite("interface/portrait_" + portraitName);
				instantiatedPortraits.Add(gog.portrait2);
			} else {
				var portrait = (GameObject)Instantiate(gog.portrait1, gog.portrait1.transform.position + (gog.portrait2.transform.position - gog.portrait1.transform.position) * portraitOffset, Quaternion.identity);
				portrait.GetComponent<SpriteRenderer>().sprite = SpriteFinder.FindSprite("interface/portrait_" + portraitName);
				instantiatedPortraits.Add(portrait);
			}
			portraitOffset ++;
		}
		foreach(GameObject portrait in instantiatedPortraits) {
			// Order is Count minus index minus 100: with three portraits that gives -97, -98 and
			// -99, so earlier portraits draw on top.
			portrait.GetComponent<SpriteRenderer>().sortingOrder = instantiatedPortraits.Count-(instantiatedPortraits.IndexOf(portrait)) - 100;
		}
		
		characters.Add(playerCharacter);
		
		
		StartCoroutine(FinishGen());
		
		int progressReached = Scores.lastScore.levelReached + currentWorld.scoreValue * 4;
		Debug.Log("best level: " + Scores.bestLevel);
		// Equal progress also counts, so both the static best and the saved scores are rewritten.
		if (progressReached >= Scores.bestLevel) {
			Scores.bestLevel = progressReached;
			Scores scores = Scores.Load();
			scores._bestLevel = progressReached;
			scores.Save();
		}
	}
	

	
	
	private void MyMonsterProcess() {
		// The monster turn moves nothing; the callback performs Complete to hand the turn back to
		// Player.
		TweenManager.instance().StartPlay(x => fsm.PerformTransition(FsmTransitionId.Complete));
		return;
	}
	
	/// <summary>
	/// No actions exist on this screen; asTest is ignored and the result is always true.
	/// </summary>
	protected override bool RunActions (bool asTest)
	{
		return true;
	}
	
	protected override void HandleExit (long stairs)
	{
		// Town stairs return to the title screen; any other stairs start a new run entered by
		// those stairs.
		if (stairs == (long)Objects.STAIRS_TO_TOWN) {
			StartCoroutine(LoadLevelAfterTime("titleScreen", 1f));
		} else {
			//starts the next world.
			PlayerPrefs.SetInt("initialStairs", (int)stairs);
			StartCoroutine(LoadLevelAfterTime("alltogether", 1f));
		}
	}
	
	private IEnumerator LoadLevelAfterTime(string levelName, float time) {
		// The delay lets the current frame and effects play before the scene is replaced.
		yield return new WaitForSeconds(time);
		Application.LoadLevel(levelName);
	}
	public void Update() {
		fsm.CurrentState.Update();
	}
	
	/// <summary>
	/// Places a hidden, effectively unkillable text_monster NPC at (x, y), registered in monsterMap
	/// and monsters, and shows the given text through a TextMonster mesh.
	/// </summary>
	public RLCharacter AddTextAtPosition(int x, int y, string text, Transform parent = null) {
		if (parent == null) {
			parent = transform;
		}
		MonsterDef def = MonsterDef.GetDefWithName("text_monster", MonsterDef.npcDefs);
		RLCharacter monster = CreateCharacter(x, y, '3', RLCharacter.RLTypes.MONSTER, null, parent);
		monster.gameObject.name = "text_monster";
		monster.health = 10000000;
		monster.name = "text_moster";
		monster.def = def;
		monster.HideImmediate();
		monster.AddType(def.moveType);
		monsterMap[x, y] = monster;
		monsters.Add(monster);
		GameObject textGo = ((GameObject)Instantiate(Resources.Load<GameObject>("TextMonster")));
		monster.textDisplay = textGo.GetComponent<TextMesh>();
		monster.textDisplay.text = text;
		return monster;
	}
	
	/// <summary>
	/// Same setup as AddTextAtPosition, but the marker shows the named sprite instead of text.
	/// </summary>
	public RLCharacter AddSpriteAtPosition(int x, int y, string spriteName, Transform parent = null) {
		if (parent == null) {
			parent = transform;
		}
		MonsterDef def = MonsterDef.GetDefWithName("text_monster", MonsterDef.npcDefs);
		RLCharacter monster = CreateCharacter(x, y, '3', RLCharacter.RLTypes.MONSTER, null, parent);
		monster.gameObject.name = "text_monster";
		monster.health = 10000000;
		monster.name = "text_moster";
		monster.def = def;
		monster.HideImmediate();
		monster.AddType(def.moveType);
		monsterMap[x, y] = monster;
		monsters.Add(monster);
		
		monster.AddSprite(spriteName);
		return monster;
	}
}
