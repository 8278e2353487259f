// Part of the game engine stand-in: the host side, for the host program and the tests. It registers and loads
// scenes, marks prefabs, runs frames, presses keys, points and clicks, clicks GUI controls and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// What the engine's editor and player would do around the scripts.
	/// </summary>
	public static class Host
	{
		static string dataPath = AppContext.BaseDirectory;
		static GameObject hovered;

		public static bool QuitRequested;

		/// <summary>
		/// Exceptions the scripts threw; the engine logs them and goes on.
		/// </summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		public static string DataPath {
			get { return dataPath; }
			set { dataPath = value; }
		}

		public static string PrefsFile {
			get { return PlayerPrefs.file; }
			set { PlayerPrefs.Open(value); }
		}

		public static void RegisterScene (string name, Action build)
		{
			Engine.scenes[name] = new KeyValuePair<string, Action>(name, build);
		}

		public static void LoadScene (string name)
		{
			Application.LoadLevel(name);
		}

		/// <summary>
		/// The object and its children become a prefab asset: no messages, not in the scene.
		/// </summary>
		public static void MarkPrefab (GameObject root)
		{
			root.prefab = true;
			foreach (Transform child in root.transform) {
				MarkPrefab(child.gameObject);
			}
		}

		public static void RegisterPrefab (string resourcePath, GameObject prefab)
		{
			MarkPrefab(prefab);
			Resources.loaded[resourcePath] = prefab;
		}

		public static void Frame ()
		{
			Engine.Frame();
		}

		public static void Wait (float seconds)
		{
			float end = Time.time + seconds;
			do {
				Frame();
			} while (Time.time < end - 1e-4f);
		}

		public static void Key (KeyCode key)
		{
			Input.pressed.Add(key);
			Engine.keyEvents.Add(key);
			Frame();
		}

		public static void Hold (KeyCode key)
		{
			Input.held.Add(key);
			Key(key);
		}

		public static void Release (KeyCode key)
		{
			Input.held.Remove(key);
			Frame();
		}

		public static void Type (string text)
		{
			foreach (char c in text) {
				Key(ParseKey(c == ' ' ? "space" : c.ToString()));
			}
		}

		/// <summary>
		/// A key by its name ignoring case, a single letter or digit, or up, down, left, right, enter, esc.
		/// </summary>
		public static KeyCode ParseKey (string name)
		{
			KeyCode key;
			string[] aliases = { "up", "UpArrow", "down", "DownArrow", "left", "LeftArrow", "right", "RightArrow", "enter", "Return", "esc", "Escape" };
			int alias = Array.IndexOf(aliases, name.ToLowerInvariant());
			if (alias >= 0 && alias % 2 == 0) {
				name = aliases[alias + 1];
			} else if (name.Length == 1 && char.IsDigit(name[0])) {
				name = "Alpha" + name;
			}
			return Enum.TryParse(name, true, out key) && !char.IsDigit(name[0]) ? key : KeyCode.None;
		}

		/// <summary>
		/// An active scene object in the camera's view with that name, else with a TextMesh showing that text.
		/// </summary>
		public static GameObject Find (string nameOrText)
		{
			Camera cam = Camera.main;
			GameObject byText = null;
			foreach (GameObject go in Engine.Live()) {
				if (!go.activeInHierarchy || (cam != null && !cam.Sees(go.transform.position))) {
					continue;
				}
				if (string.Equals(go.name, nameOrText, StringComparison.OrdinalIgnoreCase)) {
					return go;
				}
				TextMesh text = go.GetComponent<TextMesh>();
				if (byText == null && text != null && string.Equals(text.text, nameOrText, StringComparison.OrdinalIgnoreCase)) {
					byText = go;
				}
			}
			return byText;
		}

		static void Send (GameObject go, string message)
		{
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) {
				Engine.Send(b, message);
			}
		}

		static void PointerTo (Vector3 world)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(world.x, world.y, 0));
		}

		/// <summary>
		/// The pointer moves onto an object that draws something; over a full-screen catcher it stays.
		/// </summary>
		static void Point (GameObject go)
		{
			if (go.GetComponent<Renderer>() != null || go.GetComponent<TextMesh>() != null) {
				PointerTo(go.transform.position);
			}
			if (hovered != go) {
				if (hovered) {
					Send(hovered, "OnMouseExit");
				}
				hovered = go;
				Send(go, "OnMouseEnter");
			}
		}

		static bool Act (string nameOrText, Action<GameObject> action)
		{
			GameObject go = Find(nameOrText);
			bool found = go != null;
			if (found) {
				Engine.input.Add(() => action(go));
				Frame();
			}
			return found;
		}

		public static bool Hover (string nameOrText)
		{
			return Act(nameOrText, Point);
		}

		public static bool Click (string nameOrText)
		{
			return Act(nameOrText, go => {
				Point(go);
				Input.mousePressed = true;
				Send(go, "OnMouseDown");
				Send(go, "OnMouseUp");
				Send(go, "OnMouseUpAsButton");
			});
		}

		/// <summary>
		/// Presses on the object, moves the pointer to world x over ten frames of OnMouseDrag, releases.
		/// </summary>
		public static bool Drag (string nameOrText, float worldX)
		{
			GameObject target = null;
			if (!Act(nameOrText, go => {
				target = go;
				Point(go);
				Input.mousePressed = Input.mouseHeld = true;
				Send(go, "OnMouseDown");
			})) {
				return false;
			}
			Vector3 from = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for (int i = 1; i <= 10; i++) {
				float x = Mathf.Lerp(from.x, worldX, i / 10f);
				Engine.input.Add(() => {
					PointerTo(new Vector3(x, from.y));
					Send(target, "OnMouseDrag");
				});
				Frame();
			}
			Engine.input.Add(() => {
				Input.mouseHeld = false;
				Send(target, "OnMouseUp");
			});
			Frame();
			return true;
		}

		public static void Mouse (float worldX, float worldY)
		{
			Engine.input.Add(() => PointerTo(new Vector3(worldX, worldY)));
			Frame();
		}

		/// <summary>
		/// The next GUI button or grid cell drawn with that text, texture name or (empty text) style name
		/// answers clicked once; false when none was drawn within three frames.
		/// </summary>
		public static bool ClickGui (string textOrStyle)
		{
			GUI.click = textOrStyle;
			for (int i = 0; i < 3 && GUI.click != null; i++) {
				Frame();
			}
			bool answered = GUI.click == null;
			GUI.click = null;
			return answered;
		}

		/// <summary>
		/// The n-th HorizontalSlider (0-based, in drawing order) of the next OnGUI pass returns value once.
		/// </summary>
		public static void SetGuiSlider (int n, float value)
		{
			GUI.sliderIndex = n;
			GUI.sliderValue = value;
			Frame();
			GUI.sliderIndex = -1;
		}

		static string At (Vector3 p)
		{
			return string.Format(CultureInfo.InvariantCulture, " at {0:0.##},{1:0.##}", p.x, p.y);
		}

		static string Tint (Color c)
		{
			return c == Color.white ? string.Empty : " " + c;
		}

		/// <summary>
		/// The loaded level, what is drawn in the camera's view, the GUI of the last frame, what plays, and the
		/// log since the last print.
		/// </summary>
		public static string Screen ()
		{
			StringBuilder s = new StringBuilder("level: " + Application.loadedLevelName + "\n");
			Camera cam = Camera.main;
			foreach (GameObject go in Engine.Live()) {
				if (!go.activeInHierarchy) {
					continue;
				}
				Vector3 p = go.transform.position;
				bool seen = cam != null && cam.Sees(p);
				foreach (Component c in go.components) {
					TextMesh text = c as TextMesh;
					SpriteRenderer sprite = c as SpriteRenderer;
					Animator animator = c as Animator;
					ParticleSystem particles = c as ParticleSystem;
					AudioSource audio = c as AudioSource;
					if (text != null && seen) {
						s.Append("text \"" + text.text.Replace("\n", "\\n") + "\"" + At(p) + Tint(text.color) + "\n");
					} else if (sprite != null && seen && sprite.enabled) {
						s.Append("sprite " + (sprite.sprite == null ? "-" : sprite.sprite.name) + At(p) + Tint(sprite.color) + "\n");
					} else if (animator != null && animator.state != null) {
						s.Append("animator " + go.name + ": " + animator.state + "\n");
					} else if (particles != null && particles.isPlaying) {
						s.Append("particles " + go.name + At(p) + "\n");
					} else if (audio != null) {
						if (audio.isPlaying) {
							s.Append("sound " + audio.clip.name + Volume(audio.volume) + (audio.loop ? " loop" : string.Empty) + "\n");
						}
						foreach (KeyValuePair<AudioClip, float> shot in audio.PlayingShots()) {
							s.Append("sound " + shot.Key.name + Volume(audio.volume * shot.Value) + "\n");
						}
					}
				}
			}
			foreach (string line in Engine.shownGui) {
				s.Append(line + "\n");
			}
			foreach (string line in Engine.log) {
				s.Append(line + "\n");
			}
			Engine.log.Clear();
			if (QuitRequested) {
				s.Append("quit\n");
			}
			return s.ToString();
		}

		static string Volume (float v)
		{
			return " volume " + v.ToString("0.00", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Forgets every object, scene, prefab, input, time, log, GUI click and stored pref.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject go in Engine.objects) {
				go.destroyed = true;
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			}
			Engine.objects.Clear();
			Engine.routines.Clear();
			Engine.scenes.Clear();
			Engine.asleep.Clear();
			Engine.input.Clear();
			Engine.keyEvents.Clear();
			Engine.log.Clear();
			Engine.shownGui.Clear();
			Engine.pendingLevel = null;
			Engine.building = 0;
			Errors.Clear();
			Resources.loaded.Clear();
			PlayerPrefs.Open(null);
			Input.pressed.Clear();
			Input.held.Clear();
			Input.mousePressed = Input.mouseHeld = false;
			Input.mousePosition = Vector3.zero;
			Time.frame = 0;
			GUI.click = null;
			GUI.sliderIndex = -1;
			GUI.skin = null;
			Random.rng = new System.Random(1);
			QuitRequested = false;
			hovered = null;
			dataPath = AppContext.BaseDirectory;
			Application.loadedLevelName = null;
		}
	}
}
