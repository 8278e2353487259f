/*
 * Builds each scene the host can load out of plain GameObjects and components. RegisterAll maps
 * each scene name to a builder. Program calls it before Host.LoadScene, so the name given on the
 * command line can be found. Every builder starts with a camera and then fills in the components'
 * public fields the way scene files would. It does this through small helpers that each create one
 * named object at a local position and add one component. Objects used as templates, such as the
 * score line, the particle effects, the progress section and the game-over graphics, are handed to
 * Host.MarkPrefab or Host.RegisterPrefab.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The host's scene builders: each wires what the engine's scene and prefab files hold for one
/// level, nothing more. Positions are local to the parent; the camera shows y -5 to 5 around it.
/// </summary>
public static class Scenes {

	public static void RegisterAll () {
		Host.RegisterScene ("titleScreen", BuildTitle);
		// Both game scenes share BuildGame; the flag only decides whether the level component is a
		// TutorialLevel or a plain AllTogether.
		Host.RegisterScene ("allTogether", () => BuildGame (false));
		Host.RegisterScene ("tutorialLevel", () => BuildGame (true));
		Host.RegisterScene ("gameOver", BuildGameOver);
		Host.RegisterScene ("overworld", BuildOverworld);
		Host.RegisterScene ("overworldEditor", BuildEditor);
	}

	static GameObject Obj (string name, Transform parent, float x, float y) {
		GameObject go = new GameObject (name);
		// The parent is set before localPosition so that x,y are measured from the parent. With a
		// null parent the local position is the world position.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static Camera Cam (float x, float y) {
		Camera c = Obj ("camera", null, x, y).AddComponent<Camera> ();
		// Obj placed the camera at z 0; it is pulled back to z -10 so objects built at z 0 lie in
		// front of it. orthographicSize is half the visible height.
		c.transform.position = new Vector3 (x, y, -10);
		c.orthographicSize = 5;
		return c;
	}

	static TextMesh Text (string name, string text, Transform parent, float x, float y) {
		TextMesh t = Obj (name, parent, x, y).AddComponent<TextMesh> ();
		t.text = text;
		return t;
	}

	static SpriteRenderer Spr (string name, string sprite, Transform parent, float x, float y) {
		SpriteRenderer r = Obj (name, parent, x, y).AddComponent<SpriteRenderer> ();
		// A null name leaves the renderer without a sprite, for slots such as portraits and the
		// killer sprite that start with no image.
		if (sprite != null) {
			r.sprite = Resources.Load<Sprite> (sprite);
		}
		return r;
	}

	/// <summary>
	/// A button (or Button subclass) whose name and TextMesh text are its label.
	/// </summary>
	static T Btn<T> (string label, Transform parent, float x, float y) where T : Button {
		TextMesh t = Text (label, label, parent, x, y);
		T b = t.gameObject.AddComponent<T> ();
		// The button colours its text with hoverColor in SetActiveDisplay and with offColor in
		// SetInactiveDisplay, so yellow marks the highlighted button.
		b.text = t;
		b.hoverColor = Color.yellow;
		b.offColor = Color.white;
		return b;
	}

	static TabSelect Tab (string name, Transform parent, float x, float y) {
		TabSelect t = Btn<TabSelect> (name, parent, x, y);
		t.selectedColor = Color.green;
		// The selected marker is a child sprite 0.4 below the tab's label.
		t.selectedDisplay = Spr ("selected", "interface/tab_selected", t.transform, 0, -0.4f).gameObject;
		return t;
	}

	/// <summary>
	/// The track runs 4 units right from the slider's own x, so a drag moves the knob by the
	/// pointer's travel from there.
	/// </summary>
	static Slider Sld (string label, Transform parent, float x, float y) {
		Slider s = Btn<Slider> (label, parent, x, y);
		s.sliderSprite = Resources.Load<Sprite> ("interface/slider_on");
		s.sliderOffSprite = Resources.Load<Sprite> ("interface/slider_off");
		// The knob starts on the off sprite and sits at the slider's own origin, the same point as
		// lowerLimit.
		s.sliderSpriteRenderer = Spr ("knob", "interface/slider_off", s.transform, 0, 0);
		s.lowerLimit = Obj ("lower", s.transform, 0, 0).transform;
		s.upperLimit = Obj ("upper", s.transform, 4, 0).transform;
		return s;
	}

	static HudParentComponent Hud (Transform parent) {
		// The concrete component is a HudLimited, returned as its base type. Its info box starts
		// empty and inactive.
		HudParentComponent h = Obj ("hud", parent, 0, 0).AddComponent<HudLimited> ();
		h.infobox = Text ("infobox", string.Empty, h.transform, 0, 0);
		h.infobox.gameObject.SetActive (false);
		return h;
	}

	/// <summary>
	/// A sprite that shows its def in the HUD info box while pointed at.
	/// </summary>
	static GameObject Portrait (string name, Transform parent, float x, float y, HudParentComponent hud) {
		GameObject p = Spr (name, null, parent, x, y).gameObject;
		p.AddComponent<TooltipTrigger> ().hud = hud;
		return p;
	}

	static TutorialCheck Check (string name, string question) {
		// The question sits at y 1 with no parent. YES and NO are its children, 1.5 to either side
		// and one unit lower, so deactivating the question object also hides both buttons.
		TutorialCheck c = Text (name, question, null, 0, 1).gameObject.AddComponent<TutorialCheck> ();
		c.yes = Btn<Button> ("YES", c.transform, -1.5f, -1);
		c.no = Btn<Button> ("NO", c.transform, 1.5f, -1);
		return c;
	}

	static void BuildTitle () {
		Cam (0, 0);
		Obj ("background", null, 0, 0).AddComponent<GameBackground> ();
		TransitionScreens ts = Obj ("transitions", null, 0, 0).AddComponent<TransitionScreens> ();
		// Each screen's name is also a public GameObject field of TransitionScreens, set through
		// reflection. GetField returns null for a name with no matching field, so SetValue would
		// then throw.
		foreach (string n in new[] { "scene_0_1", "scene_1_2", "scene_2_3", "scene_3_4" }) {
			GameObject screen = Obj (n, ts.transform, 0, 0);
			screen.AddComponent<Animator> ();
			screen.SetActive (false);
			typeof (TransitionScreens).GetField (n).SetValue (ts, screen);
		}

		// Built before the menu so their Start runs first.
		TutorialCheck tutorial = Check ("tutorial check", "PLAY THE TUTORIAL?");
		TutorialCheck restore = Check ("restore check", "CONTINUE THE SAVED GAME?");

		Menu menu = Obj ("menu", null, 0, 0).AddComponent<Menu> ();
		Transform m = menu.transform;
		menu.tutorial = tutorial;
		menu.tutorialCheck = tutorial.gameObject;
		menu.restore = restore;
		menu.restoreCheck = restore.gameObject;
		menu.title = Obj ("title", m, 0, 0).AddComponent<TitleManager> ();
		menu.title.buttonGroup = Obj ("buttons", menu.title.transform, 0, 0).transform;
		menu.title.startButton = Btn<Button> ("START", menu.title.buttonGroup, 0, 1);
		menu.title.scoresButton = Btn<Button> ("SCORES", menu.title.buttonGroup, 0, 0);
		// The back button and the panels sit 20 up: in view once the menu slides to y -20.
		menu.back = Btn<Button> ("BACK", m, -6, 24.3f);

		// One score line is built at the root and is the row template for both LocalHighScores and
		// GlobalHighScores. The level and player texts share x -5.
		LocalHighScoreLine line = Obj ("score line", null, 0, 0).AddComponent<LocalHighScoreLine> ();
		Transform l = line.transform;
		line.level = Text ("level", string.Empty, l, -5, 0);
		line.playerName = Text ("player", string.Empty, l, -5, 0);
		line.gold = Text ("gold", string.Empty, l, -2.5f, 0);
		line.turns = Text ("turns", string.Empty, l, -1, 0);
		line.portrait_1 = Spr ("portrait_1", null, l, 1.5f, 0);
		line.portrait_2 = Spr ("portrait_2", null, l, 2.2f, 0);
		line.background = Spr ("background", "interface/score_line", l, 0, 0);
		line.backgroundDrop = Spr ("backgroundDrop", "interface/score_line_drop", l, 0, -0.1f);
		line.finishedGameFlag = Spr ("flag", "interface/flag", l, -5.6f, 0).gameObject;
		Host.MarkPrefab (line.gameObject);

		// Rows run from 8 above this panel down, so it sits lower than the others.
		GameObject scores = Obj ("highscores", m, 0, 15.5f);
		HighScoresDisplay display = scores.AddComponent<HighScoresDisplay> ();
		scores.AddComponent<LocalHighScores> ().HighscoreLine = line.gameObject;
		scores.AddComponent<GlobalHighScores> ().HighscoreLine = line.gameObject;
		// The tabs go into tabGroup in Local, Global, Friends order. At 8.8 they sit above the top
		// row, which GlobalHighScores places 8 above the panel.
		display.tabGroup.Add (Tab ("Local", scores.transform, -2, 8.8f));
		display.tabGroup.Add (Tab ("Global", scores.transform, 0.5f, 8.8f));
		display.tabGroup.Add (Tab ("Friends", scores.transform, 3, 8.8f));
		// Each panel is built inactive and handed to the menu as a GameObject.
		scores.SetActive (false);
		menu.highscores = scores;

		OptionsScreen options = Obj ("options", m, 0, 20).AddComponent<OptionsScreen> ();
		Transform o = options.transform;
		// The options screen has no back button of its own; it shares the menu's single BACK
		// button.
		options.backButton = menu.back;
		options.playTutorial = Btn<Button> ("PLAY TUTORIAL", o, 0, 3);
		options.soundVolume = Sld ("SOUND", o, -2, 1.5f);
		options.musicVolume = Sld ("MUSIC", o, -2, 0.5f);
		options.clearLocalData = Btn<Button> ("CLEAR LOCAL DATA", o, 0, -1);
		options.confirmClearText = Text ("confirm", string.Empty, o, 0, -1);
		options.gameObject.SetActive (false);
		menu.options = options.gameObject;

		Discoveries discoveries = Obj ("discoveries", m, 0, 20).AddComponent<Discoveries> ();
		Transform d = discoveries.transform;
		HudParentComponent hud = Hud (d);
		// The first digit of each portrait name steps the column and the second the row, 1.4 units
		// apart. For example, obj21 is 1.4 right of obj11 and obj12 is 1.4 below it. All three
		// portraits write into the one HUD.
		discoveries.obj11 = Portrait ("obj11", d, -4.9f, 2.5f, hud);
		discoveries.obj21 = Portrait ("obj21", d, -3.5f, 2.5f, hud);
		discoveries.obj12 = Portrait ("obj12", d, -4.9f, 1.1f, hud);
		discoveries.tabGroup.Add (Tab ("GOOD", d, -2, 4.3f));
		discoveries.tabGroup.Add (Tab ("BAD", d, 1, 4.3f));
		discoveries.gameObject.SetActive (false);
		menu.discoveries = discoveries.gameObject;
	}

	static void BuildGame (bool tutorial) {
		// The game camera is centred on 8.5,5, so with size 5 the view spans y 0 to 10. The pause
		// menu is built at that same centre.
		Cam (8.5f, 5);
		GameObject level = Obj ("level", null, 0, 0);
		// AddComponent(Type) returns a Component, and the cast holds only because TutorialLevel
		// must derive from AllTogether.
		AllTogether game = (AllTogether)level.AddComponent (tutorial ? typeof (TutorialLevel) : typeof (AllTogether));
		game.hud = Hud (level.transform);

		PauseMenu pause = Obj ("pause", null, 8.5f, 5).AddComponent<PauseMenu> ();
		Transform p = pause.transform;
		pause.resume = Btn<Button> ("RESUME", p, 0, 2.5f);
		pause.soundEffectsVolume = Sld ("SOUND", p, -2, 1.5f);
		pause.musicVolume = Sld ("MUSIC", p, -2, 0.5f);
		pause.exit = Btn<Button> ("EXIT", p, 0, -0.5f);
		pause.help = Btn<Button> ("HELP", p, 0, -1.5f);
		pause.saveNotice = Text ("save notice", "THE RUN IS SAVED ON EXIT", p, 0, -2.5f).gameObject;

		GameStates states = Obj ("states", null, 0, 0).AddComponent<GameStates> ();
		states.game = game;
		states.pause = pause;
		// The MENU button lies at 14, 9.3 under states at the origin, near the top of the 0 to 10
		// view.
		states.menuLoad = Btn<Button> ("MENU", states.transform, 14, 9.3f);

		// One prefab holding a ParticleSystem for each effect field.
		ParticleLibrary particles = Obj ("particles", null, 0, 0).AddComponent<ParticleLibrary> ();
		// Every public GameObject field of ParticleLibrary gets its own root object named after
		// the field, so a new field needs no change here.
		foreach (FieldInfo f in typeof (ParticleLibrary).GetFields ()) {
			if (f.FieldType == typeof (GameObject)) {
				GameObject effect = new GameObject (f.Name);
				effect.AddComponent<ParticleSystem> ();
				Host.MarkPrefab (effect);
				f.SetValue (particles, effect);
			}
		}
	}

	static void BuildGameOver () {
		Cam (0, 0);
		GameOverLevel level = Obj ("level", null, 0, 0).AddComponent<GameOverLevel> ();
		// The unlock list starts empty rather than null.
		level.unlockedThisRun = new List<Unlock> ();
		level.hud = Hud (level.transform);
		Spr ("village stairs", "dungeon/stairs", null, 1, 1);
		Spr ("dungeon stairs", "dungeon/stairs", null, 5, 1);
		// TextMonster is registered by name as a root-level TextMesh with no text.
		Host.RegisterPrefab ("TextMonster", Text ("TextMonster", string.Empty, null, 0, 0).gameObject);

		// The graphics prefab is put at the camera, so these positions are from the view's centre.
		GameOverGraphics g = Obj ("GameOverGraphics", null, 0, 0).AddComponent<GameOverGraphics> ();
		Transform t = g.transform;
		g.titleText = Text ("title", "GAME OVER", t, 0, 4.3f);
		g.levelDisplay = Text ("level reached", string.Empty, t, 0, 3.5f);
		// The value text is a child of its GOLD label, 1.5 to the right; the turns line repeats
		// this pattern 0.7 lower.
		g.goldDisplay = Text ("gold", string.Empty, Text ("gold line", "GOLD", t, -4, 2.5f).transform, 1.5f, 0);
		g.turnsDisplay = Text ("turns", string.Empty, Text ("turns line", "TURNS", t, -4, 1.8f).transform, 1.5f, 0);
		g.killedByLine = Text ("killed by line", "KILLED BY", t, 1, 2.5f).gameObject;
		g.enemyText = Text ("killer", string.Empty, g.killedByLine.transform, 0, -0.6f);
		g.enemyDisplay = Spr ("killer sprite", null, g.killedByLine.transform, 2.5f, 0);
		g.prizeLine = Text ("prize line", "PRIZE", t, 1, 1.2f).gameObject;
		g.portrait1 = Spr ("portrait1", null, t, -4, 0.8f).gameObject;
		g.portrait2 = Spr ("portrait2", null, t, -3.3f, 0.8f).gameObject;
		g.unlockLine = Text ("unlock line", "UNLOCKED", t, 1, 0.5f).gameObject;
		// The unlock portrait uses level.hud, so the HUD has to be built before this line.
		g.unlockObject = Portrait ("unlock", g.unlockLine.transform, 2.5f, 0, level.hud);
		g.unlockObject.SetActive (false);
		// Both skulls share one spot, and the yellow one starts hidden.
		g.whiteSkull = Spr ("white skull", "interface/skull_white", t, -4.22f, -1).gameObject;
		g.yellowSkull = Spr ("yellow skull", "interface/skull_yellow", t, -4.22f, -1).gameObject;
		g.yellowSkull.SetActive (false);
		g.flag = Resources.Load<Sprite> ("interface/flag");
		g.mains = new Color[] { new Color (0.6f, 0.6f, 0.6f), new Color (0.5f, 0.8f, 1), new Color (0.4f, 0.9f, 0.4f), new Color (0.9f, 0.8f, 0.4f) };
		// Each drop colour is the matching main colour halved; for example, 0.5, 0.8, 1 becomes
		// 0.25, 0.4, 0.5.
		g.drops = new Color[] { new Color (0.3f, 0.3f, 0.3f), new Color (0.25f, 0.4f, 0.5f), new Color (0.2f, 0.45f, 0.2f), new Color (0.45f, 0.4f, 0.2f) };
		ProgressSection section = Obj ("progress section", null, 0, 0).AddComponent<ProgressSection> ();
		section.main = Spr ("main", "interface/progress_main", section.transform, 0, 0);
		section.drop = Spr ("drop", "interface/progress_drop", section.transform, 0, -0.1f);
		// The progress section is a root-level template holding a main sprite and a drop sprite
		// 0.1 below it.
		Host.MarkPrefab (section.gameObject);
		g.progressSection = section.gameObject;
		Host.RegisterPrefab ("prefabs/GameOverGraphics", g.gameObject);
	}

	static void BuildOverworld () {
		Cam (0, 0);
		// The overworld scene is only a camera and the Overworld component.
		Obj ("overworld", null, 0, 0).AddComponent<Overworld> ();
	}

	/// <summary>
	/// The editor catches the mouse over the whole view (it rides on the camera and draws
	/// nothing), so a click on it acts at the pointer.
	/// </summary>
	static void BuildEditor () {
		Camera cam = Cam (0, 0);
		// The editor is a child of the camera at its centre, so it moves with the view.
		GameObject e = Obj ("editor", cam.transform, 0, 0);
		OverworldEditor editor = e.AddComponent<OverworldEditor> ();
		OverworldGui gui = e.AddComponent<OverworldGui> ();
		// The GUI component is added but starts disabled.
		gui.enabled = false;
		GUISkin skin = new GUISkin ();
		skin.name = "skin";
		// The skin carries four custom styles, each a default GUIStyle with only its name set. The
		// same skin serves the editor and the GUI.
		skin.customStyles = System.Array.ConvertAll (new[] { "CloseButton", "HeaderLabel", "LevelLabel", "npcDialog" }, n => new GUIStyle { name = n });
		editor.displaySkin = skin;
		gui.scoreSkin = skin;
		gui.goldIcon = Resources.Load<Sprite> ("interface/gold").texture;
		editor.hud = Hud (e.transform);
	}
}
