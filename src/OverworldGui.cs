/*
 * Draws one of two immediate-mode panels while enabled: the top local high scores, or volume
 * options with a reset button. OnEnable seeds missing volume prefs at 1, loads and sorts the
 * scores, and caches a portrait texture for each character def. OverworldEditor enables this
 * component, and either panel's close button disables it, which the editor watches to leave its
 * overlay state. Slider values are written back to PlayerPrefs when they differ from the stored
 * ones.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class OverworldGui : MonoBehaviour {

	public enum Mode {
		LOCAL_SCOREBOARD, OPTIONS
	}

	public Mode currentMode = Mode.LOCAL_SCOREBOARD;
	public GUISkin scoreSkin;
	Scores scores;

	public Texture2D goldIcon;
	Dictionary<string, Texture2D> characterPortraits = new Dictionary<string, Texture2D>();

	/// <summary>
	/// These defaults are replaced by the stored prefs every time the component is enabled.
	/// </summary>
	float soundEffectsLevel = 0.5f;
	float musicLevel = 0.5f;

	void OnEnable() {
		if(!PlayerPrefs.HasKey("sfxLevel")) {
			PlayerPrefs.SetFloat("sfxLevel", 1f);
		}
		if(!PlayerPrefs.HasKey("musicLevel")) {
			PlayerPrefs.SetFloat("musicLevel", 1f);
		}
		scores = Scores.Load();
		scores.SortTable();
		soundEffectsLevel = PlayerPrefs.GetFloat("sfxLevel");
		musicLevel = PlayerPrefs.GetFloat("musicLevel");
		foreach(var mon in MonsterDef.characterDefs) {
			// Portraits are looked up by def name under interface/portrait_, and the scoreboard
			// indexes them by the same names.
			characterPortraits[mon.name] = SpriteFinder.FindSprite("interface/portrait_" + mon.name).texture;
		}
	}

	void Update() {
		
	}

	void OnGUI() {
		switch(currentMode) {
		case Mode.LOCAL_SCOREBOARD: 
			LocalScoreboardDisplay();
			break;
		case Mode.OPTIONS:
			OptionsDisplay();
			break;
		}
	}

	void OptionsDisplay() {
		GUI.skin = scoreSkin;
		GUILayout.Space(10);
		GUILayout.BeginHorizontal();
		// Disabling the component hides the panel and lets the editor's GuiOverlay state complete.
		if(GUILayout.Button(string.Empty, scoreSkin.FindStyle("CloseButton"))) {
			enabled = false;
		}
		GUILayout.Label("Options".ToUpper(), scoreSkin.FindStyle("HeaderLabel"));
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("Sound Effects".ToUpper(), GUILayout.Width(Screen.width / 4));
		soundEffectsLevel = GUILayout.HorizontalSlider(soundEffectsLevel, 0f, 1f, GUILayout.Width(Screen.width / 4));
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Label("Music".ToUpper(), GUILayout.Width(Screen.width / 4));
		musicLevel = GUILayout.HorizontalSlider(musicLevel, 0f, 1f, GUILayout.Width(Screen.width / 4));
		GUILayout.EndHorizontal();
		// DeleteAll clears every PlayerPrefs key, including both volume levels.
		if(GUILayout.Button("delete local progress")) {
			PlayerPrefs.DeleteAll();
		}
		// Writes only when the slider moved, so prefs are not set every GUI pass.
		if(musicLevel != PlayerPrefs.GetFloat("musicLevel") || !PlayerPrefs.HasKey("sfxLevel")) {
			PlayerPrefs.SetFloat("musicLevel", musicLevel);
		}
		if(soundEffectsLevel != PlayerPrefs.GetFloat("sfxLevel") || !PlayerPrefs.HasKey("sfxLevel")) {
			PlayerPrefs.SetFloat("sfxLevel", soundEffectsLevel);
		}
	}

	void LocalScoreboardDisplay() {
		GUI.skin = scoreSkin;
		GUILayout.Space(10);
		GUILayout.BeginHorizontal();
		if(GUILayout.Button(string.Empty, scoreSkin.FindStyle("CloseButton"))) {
			enabled = false;
		}
		GUILayout.Label("Local Highscores".ToUpper(), scoreSkin.FindStyle("HeaderLabel"));
		GUILayout.EndHorizontal();
		GUILayout.Space(10);
		// At most six rows are shown, in the order SortTable left them.
		for (int i = 0; i < Mathf.Min(6, scores.scores.Count); ++i) {
			var score = scores.scores [i];
			GUILayout.BeginHorizontal("box", GUILayout.Width(Screen.width));
			GUILayout.Label (score.world + " " + score.levelReached, scoreSkin.FindStyle("LevelLabel"), GUILayout.Width(Screen.width / 4));
			GUILayout.Label (score.gold.ToString());
			GUILayout.Label (goldIcon);
			GUILayout.Label (score.turns.ToString() + " turns");
			GUILayout.FlexibleSpace();
			// Each joined name must be a key in characterPortraits, or the dictionary indexer
			// throws KeyNotFoundException.
			foreach (var mon in score.charactersJoined) {
				GUILayout.Label (characterPortraits[mon], GUILayout.Width(40), GUILayout.Height(40));
			}
			GUILayout.EndHorizontal();
		}
	}
}
