/*
 * Runs an overworld scene that is also a tile editor. On start it loads saved tiles into sparse
 * chunks of GameObjects and builds the game Map and character maps from the chunks' bounds. It
 * then spawns the saved NPCs and the player and drives play through a finite state machine. Tab
 * cycles PLAY, PAINT, ENTITY and NPC modes: only PLAY moves the camera and updates the state
 * machine, while the other modes show a selection grid and let clicks and drags paint sprites, set
 * tile object types, or place and erase NPCs. Each edit writes the level back through
 * levelData.Save.
 */
using UnityEngine;
using RL;
using System.Collections.Generic;

public class OverworldEditor : AllTogether {

	/// <summary>
	/// Maps integer grid cells to the tile GameObject placed there; its min and max bounds size the
	/// Map built in CopyToMap.
	/// </summary>
	SparseChunks2d chunks = new SparseChunks2d();

	public enum EditorModes {
		PLAY, PAINT, ENTITY, NPC
	}

	/// <summary>
	/// Kept as an int so Tab can step it modulo 4 through the EditorModes values in declaration
	/// order.
	/// </summary>
	int currentMode = (int) EditorModes.PLAY;
	Sprite currentSprite;
	Sprite[] sprites;
	Sprite[] npcSprites;
	Texture[] spriteTextures;
	Texture[] npcTextures;
	/// <summary>
	/// These index sprites, editorEntities and MonsterDef.npcDefs respectively, as chosen in the
	/// OnGUI selection grids.
	/// </summary>
	int currentSpriteSelection = 0;
	int currentEntitySelection = 0;
	int currentNpcSelection = 0;

	public GameObject gameRunnerPrefab;

	OverworldGui gui;
	LevelTiles levelData;

	/// <summary>
	/// Object types offered in ENTITY mode; editorEntityNames holds each one's ToString name at the
	/// same index for the grid.
	/// </summary>
	RL.Objects[] editorEntities = {
		RL.Objects.EMPTY, RL.Objects.STAIRS_TO_DUNGEON, RL.Objects.STAIRS_TO_TECH, RL.Objects.STAIRS_TO_DESERT, RL.Objects.STAIRS_TO_ICE,
		RL.Objects.HARD_WALL
	};

	string[] editorEntityNames;
	/// <summary>
	/// Last rounded cell edited; drag calls skip a repeat of the same cell unless the button was
	/// pressed this frame.
	/// </summary>
	Vector3 lastWorldPos = Vector3.zero;
	Vector2 scrollPosition = Vector2.zero;
	Dictionary<string, Sprite> spritesLookup = new Dictionary<string, Sprite>();
	RLCharacter playerCharacter;
	GameObject editorParent;

	public GUISkin displaySkin;

	/// <summary>
	/// From Player, Complete enters Monster, whose before-entering action MonsterProcess runs;
	/// Monster, Dialog and GuiOverlay each return to Player on Complete.
	/// </summary>
	void Awake ()
	{
		gui = GetComponent<OverworldGui>();
		gameObject.AddComponent<TouchInput>();
		levelData = LevelTiles.Load();
		fsm = new FsmSystem();
		fsm.AddState(new FsmState(FsmStateId.Player).WithUpdateAction(PlayerUpdate)
		                   .WithTransition(FsmTransitionId.Complete, FsmStateId.Monster)
		                   .WithTransition(FsmTransitionId.Dialog, FsmStateId.Dialog)
		                   .WithTransition(FsmTransitionId.Rebuild, FsmStateId.InitialGen)
		                   .WithTransition(FsmTransitionId.GameOver, FsmStateId.GameOver)
		                   .WithTransition(FsmTransitionId.LoadGUI, FsmStateId.GuiOverlay)
		                   );
		fsm.AddState(new FsmState(FsmStateId.Dialog).WithUpdateAction(DialogUpdate).WithTransition(FsmTransitionId.Complete, FsmStateId.Player));
		fsm.AddState(new FsmState(FsmStateId.GuiOverlay).WithUpdateAction(GuiOverlayUpdate).WithBeforeEnteringAction(LoadGUI).WithTransition(FsmTransitionId.Complete, FsmStateId.Player));
		fsm.AddState(new FsmState(FsmStateId.Monster).WithBeforeEnteringAction(MonsterProcess).WithTransition(FsmTransitionId.Complete, FsmStateId.Player));

		audiosys = gameObject.AddComponent<AudioTriggerSystem>();
	}

	void Start () {
		replay = new Replay();
		editorParent = new GameObject("editorParent");
		editorEntityNames = new string[editorEntities.Length];
		int cnt = 0;
		foreach(var e in editorEntities) {
			editorEntityNames[cnt] = e.ToString();
			cnt++;
		}
		// spritesLookup is keyed by sprite name, so two overworld sprites sharing a name make
		// Dictionary.Add throw.
		sprites = Resources.LoadAll<Sprite>("overworld");
		spriteTextures = new Texture[sprites.Length];
		cnt = 0;
		foreach (var sprite in sprites) {
			spriteTextures[cnt] = sprite.texture;
			spritesLookup.Add(sprite.name, sprite);
			cnt++;
		}

		// Only NPC defs whose sprite loads get a texture, packed from the front, so cnt ends as
		// the number loaded.
		npcTextures = new Texture[MonsterDef.npcDefs.Length];
		cnt = 0;
		foreach (var n in MonsterDef.npcDefs) {
			Sprite s = Resources.Load<Sprite>(n.GetFileName());
			if (s != null) {
				npcTextures[cnt] = s.texture;
				++cnt;
			}
		}

		monsters = new List<RLCharacter>();
		pickups = new List<RLCharacter>();

		// Tiles with no sprite name, or one not among the loaded sprites, get no GameObject and
		// are left out of the chunks and the map.
		foreach(var tile in levelData.tiles) {
			if (tile.spriteName != null && spritesLookup.ContainsKey(tile.spriteName)) {
				var go = newTile();
				go.transform.position = new Vector3(tile.x, tile.y, 0);
				go.GetComponent<TileDefC>().def = tile;
				go.name = tile.spriteName;
				chunks.SetValue(tile.x, tile.y, go);
				go.GetComponent<SpriteRenderer>().sprite = spritesLookup[go.name];
				// Rows lower on screen draw in front: y = 3 gives order -30, and y = 4 gives -40,
				// which is behind it.
				go.GetComponent<SpriteRenderer>().sortingOrder = -tile.y * 10;
				// rotation counts quarter turns, so 1 gives 90 degrees and 3 gives 270.
				go.transform.eulerAngles = new Vector3(0, 0, tile.rotation * 90);
			}
		}

		// NPCs are placed only after this has built the maps sized to the tile bounds.
		CopyToMap();

		foreach(var tile in levelData.tiles) {
			if(tile.NPC != null) {
				var mobChar = AddMonsterAtPosition(tile.x, tile.y, tile.NPC, editorParent.transform);
				mobChar.Show();
				monsters.Add(mobChar);
			}
		}

		currentSprite = sprites[0];

		playerCharacter = AllTogether.CreatePlayerCharacter (AllTogether.CreateCharacter(cnt, 1, 'W', RLCharacter.RLTypes.PLAYER, null, editorParent.transform), MonsterDef.characterDefs[0]);
		playerCharacter.SetPositionImmediate(-1, 5);
		playerCharacter.type = RLCharacter.RLTypes.ARCHER;
		playerCharacter.Show();
		TweenManager.instance().StartPlay(x => {});
		characters.Add(playerCharacter);
	}

	/// <summary>
	/// Before-entering action of GuiOverlay; clearing the dialog text stops OnGUI drawing the NPC
	/// line under the panel.
	/// </summary>
	void LoadGUI() {
		gui.enabled = true;
		dialogToDisplay = string.Empty;
	}

	/// <summary>
	/// OverworldGui disables itself from its close button, and that is the signal to return to the
	/// Player state.
	/// </summary>
	void GuiOverlayUpdate() {
		if(!gui.enabled && fsm.CurrentStateID == FsmStateId.GuiOverlay) {
			fsm.PerformTransition(FsmTransitionId.Complete);
		}
	}

	/// <summary>
	/// Bumps are ignored while the overlay is open; only the NPCs whose def is named
	/// local_highscore or options_screen open the panel, in the matching mode, and report the bump
	/// as handled.
	/// </summary>
	protected override bool CustomOnBump (RLCharacter enemyBumped)
	{
		if(fsm.CurrentStateID == FsmStateId.GuiOverlay) {
			return false;
		}
		if(enemyBumped.def.name == "local_highscore") {
			gui.currentMode = OverworldGui.Mode.LOCAL_SCOREBOARD;
			fsm.PerformTransition(FsmTransitionId.LoadGUI);
			return true;
		} else if (enemyBumped.def.name == "options_screen") {
			gui.currentMode = OverworldGui.Mode.OPTIONS;
			fsm.PerformTransition(FsmTransitionId.LoadGUI);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Offsets negate the minimums so negative cells fit: with minx = -3 and maxx = 5, w is 8, the
	/// offset is 3, and x runs from -3 to 4. Cells without a GameObject are left untouched in the
	/// map.
	/// </summary>
	void CopyToMap() {
		int w = chunks.maxx - chunks.minx;
		int h = chunks.maxy - chunks.miny;
		map = new Map(w, h, -chunks.minx, -chunks.miny);
		for (int x = chunks.minx; x < chunks.maxx; x++) {
			for (int y = chunks.miny; y < chunks.maxy; y++) {
				var go = chunks.GetValue(x, y);
				if (go != null) {
					map.SetTile(x, y, go.GetComponent<TileDefC>().def.objectType);
				}
			}
		}
		Debug.Log(w + " " + h + " " + -chunks.minx + " " + -chunks.miny);
		characterMap = new CharacterMap(w, h, -chunks.minx, -chunks.miny);
		monsterMap = new CharacterMap(w, h, -chunks.minx, -chunks.miny);
		// Called after every SetTile so the cache reflects the tiles just copied.
		map.ClearOpenCache();
	}

	void Update() {
		if(Input.GetKeyDown(KeyCode.Tab)) {
			currentMode = (currentMode + 1) % 4;
		}
		if(currentMode == (int) EditorModes.PLAY) {
			// The lerp factor is 0.9 times deltaTime, so at 60 frames a second the camera closes
			// about 1.5% of the gap per frame; z stays at -10.
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(playerCharacter.transform.position.x, playerCharacter.transform.position.y, -10), 0.9f * Time.deltaTime);
			// The state machine only advances in PLAY, so switching to an edit mode pauses the
			// game.
			fsm.CurrentState.Update();
		}
	}

	protected override void HandleExit(long stairs) {
		// The stairs value is narrowed to int for PlayerPrefs before the other scene is loaded.
		PlayerPrefs.SetInt("initialStairs", (int) stairs);
		Application.LoadLevel("alltogether");
	}

	void OnGUI() {
		if(dialogToDisplay != string.Empty) {
			// The dialog line fills the bottom eighth of the screen.
			GUI.Label(new Rect(0, Screen.height / 8 * 7, Screen.width, Screen.height / 8), dialogToDisplay, displaySkin.GetStyle("npcDialog"));
		}
		if(currentMode != (int) EditorModes.PLAY) {
			// The edit palette takes the left quarter of the screen; the final else branch serves
			// NPC mode.
			scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(Screen.width / 4), GUILayout.Height(Screen.height));
			if(currentMode == (int) EditorModes.PAINT) {
				currentSpriteSelection = GUILayout.SelectionGrid(currentSpriteSelection, spriteTextures, 2);
			} else if(currentMode == (int) EditorModes.ENTITY) {
				currentEntitySelection = GUILayout.SelectionGrid(currentEntitySelection, editorEntityNames, 1);
			} else {
				currentNpcSelection = GUILayout.SelectionGrid(currentNpcSelection, npcTextures, 2);
			}
			GUILayout.EndScrollView();
		}
	}

	/// <summary>
	/// Dragging reuses the click handling; lastWorldPos keeps each cell from being edited every
	/// frame.
	/// </summary>
	void  OnMouseDrag (){
		OnMouseDown();
	}

	void OnMouseDown() {
		// Holding Space suppresses all editing.
		if(!Input.GetKey(KeyCode.Space)) {
			if(currentMode == (int) EditorModes.PAINT) {
				PlaceTiles ();
			} else if (currentMode == (int) EditorModes.ENTITY) {
				SetEntity();
			} else if (currentMode == (int) EditorModes.NPC) {
				SetNPC();
			}
		}
	}

	/// <summary>
	/// The TileDefC's def is filled in by the caller, either from saved data or from the cursor
	/// cell.
	/// </summary>
	public GameObject newTile() {
		var go = new GameObject();
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<TileDefC>();
		go.transform.parent = editorParent.transform;
		return go;
	}

	/// <summary>
	/// The cursor is rounded to the nearest cell, and only cells that already hold a tile can take
	/// or lose an NPC.
	/// </summary>
	void SetNPC() {
		bool changed = false;
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		mousePos = new Vector3 (Mathf.Round(mousePos.x), Mathf.Round(mousePos.y), 0);
		if (Input.GetMouseButtonDown (0) || mousePos != lastWorldPos) {
			lastWorldPos = mousePos;
			// The implicit bool of a Unity object is false for null or destroyed objects, so empty
			// cells are skipped.
			if (chunks.GetValue(mousePos.x, mousePos.y)) {
				if(Input.GetKey(KeyCode.E)) {
					var go = chunks.GetValue(mousePos.x, mousePos.y);
					go.GetComponent<TileDefC>().def.NPC = null;
					// Erasing a cell with no NPC, or one already erased, leaves monsters alone.
					var npc = monsterMap[(int) mousePos.x, (int) mousePos.y];
					if (npc != null) {
						monsters.Remove(npc);
						GameObject.Destroy(npc.gameObject);
						monsterMap[(int) mousePos.x, (int) mousePos.y] = null;
					}
					changed = true;
				} else {
					// Placing clears nothing first; the chosen def is written to the tile and a
					// monster is spawned and listed.
					var go = chunks.GetValue(mousePos.x, mousePos.y);
					var def = MonsterDef.npcDefs[currentNpcSelection];
					go.GetComponent<TileDefC>().def.NPC = def;
					var rl = AddMonsterAtPosition((int) mousePos.x, (int) mousePos.y, def, editorParent.transform);
					rl.Show ();
					monsters.Add(rl);
					changed = true;
				}
		
			} 
		}
		if (changed) {
			levelData.Save();
		}
	}

	/// <summary>
	/// Updates both the tile's saved def and the live map, so play sees the new object type without
	/// a rebuild.
	/// </summary>
	void SetEntity() {
		bool changed = false;
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		mousePos = new Vector3 (Mathf.Round(mousePos.x), Mathf.Round(mousePos.y), 0);
		if (Input.GetMouseButtonDown (0) || mousePos != lastWorldPos) {
			lastWorldPos = mousePos;
			if (chunks.GetValue(mousePos.x, mousePos.y)) {
				var go = chunks.GetValue(mousePos.x, mousePos.y);
				go.GetComponent<TileDefC>().def.objectType = editorEntities[currentEntitySelection];
				map.SetTile((int) mousePos.x, (int) mousePos.y, editorEntities[currentEntitySelection]);
				changed = true;
			}
		}
		if (changed) {
			levelData.Save();
		}
	}

	/// <summary>
	/// On an empty cell a tile is created first, so both branches below always have a GameObject to
	/// work on.
	/// </summary>
	void PlaceTiles() {
		bool changed = false;
		currentSprite = sprites[currentSpriteSelection];
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		mousePos = new Vector3 (Mathf.Round(mousePos.x), Mathf.Round(mousePos.y), 0);
		if (Input.GetMouseButtonDown (0) || mousePos != lastWorldPos) {
			lastWorldPos = mousePos;
			if (!chunks.GetValue(mousePos.x, mousePos.y)) {
				var go = newTile();
				go.transform.position = mousePos;
				go.GetComponent<TileDefC>().def.x = (int) mousePos.x;
				go.GetComponent<TileDefC>().def.y = (int) mousePos.y;
				go.GetComponent<SpriteRenderer>().sortingOrder = -(int) mousePos.y * 10;
				levelData.Add(go.GetComponent<TileDefC>());
				chunks.SetValue(mousePos.x, mousePos.y, go);
			}

			// With E held, the tile under the cursor is removed from the level data, destroyed and
			// dropped from the chunks.
			if (Input.GetKey(KeyCode.E)) {
				var go = chunks.GetValue(mousePos.x, mousePos.y);
				levelData.Remove(go.GetComponent<TileDefC>());
				Destroy(go);
				chunks.Remove ((int) mousePos.x, (int) mousePos.y);
			} else {
				var go = chunks.GetValue(mousePos.x, mousePos.y);
				go.GetComponent<SpriteRenderer>().sprite = currentSprite;
				go.GetComponent<TileDefC>().def.spriteName = currentSprite.name;
				go.name = currentSprite.name;
			}
			// Set for every new cell or fresh click, so the level is saved even when the sprite
			// did not change.
			changed = true;
		}
		if (changed) {
			levelData.Save();
		}
	}

}
