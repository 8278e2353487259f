/*
 * Fills a grid of portrait sprites with either the player-side roster or a fixed list of enemy and
 * hazard definitions, and tabs switch between the two. Start wires each tab to TabClicked, hides
 * the three template objects and shows the good list. TabClicked and OnEnable both go through the
 * same display path. DisplayGood and DisplayBad each build a list of MonsterDef and pass every
 * entry with its index to SetPortraitNumberOnLine, then deactivate any leftover portraits. The
 * displayedObjects pool only grows, so switching tabs reuses the existing portrait objects.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Discoveries : MonoBehaviour {
	/// <summary>
	/// obj11 is both the cloned template and the grid origin; obj21 and obj12 only supply the
	/// column step and the row step through their offsets from it.
	/// </summary>
	public GameObject obj11;
	public GameObject obj21;
	public GameObject obj12;

	private List<MonsterDef> goodDefs = new List<MonsterDef>();
	private List<MonsterDef> badDefs = new List<MonsterDef>();
	private List<DiscoveryDisplay> displayedObjects = new List<DiscoveryDisplay>();

	public List<TabSelect> tabGroup = new List<TabSelect>();

	// Use this for initialization
	void Start () {
		// Runs before DisplayGood, which reads Unlock.GetUnlockWithName for every character.
		Unlock.SetUnlockStates ();

		foreach (TabSelect tab in tabGroup) {
			tab.OnClick = TabClicked;
			tab.SetUnselected ();
		}

		obj11.SetActive (false);
		obj21.SetActive (false);
		obj12.SetActive (false);

		GetTabForName ("GOOD").SetSelected ();
		DisplayGood ();
	}

	TabSelect GetTabForName(string name) {
		foreach(TabSelect tab in tabGroup) {
			if(tab.gameObject.name == name) {
				return tab;
			}
		}

		return null;
	}

	void TabClicked(Button b) {
		foreach (TabSelect tab in tabGroup) {
			tab.SetUnselected ();
		}
		((TabSelect)b).SetSelected ();

		if (b.name == "BAD")
			DisplayBad ();
		else if (b.name == "GOOD")
			DisplayGood ();
	}

	void DisplayGood() {
		//show characters first
		// 8 wide, 6 actual
		goodDefs.Clear ();

		foreach(MonsterDef def in MonsterDef.characterDefs) {
			Unlock unlock = Unlock.GetUnlockWithName(def.name);
			// A character with no Unlock entry counts as available; a locked one is replaced by
			// its "_lockhint" def from unlockDefs.
			if( unlock == null || unlock.isUnlocked) {
				goodDefs.Add (def);
			} else {
				goodDefs.Add (MonsterDef.GetDefWithName(def.name+"_lockhint", MonsterDef.unlockDefs));
			}
		}
		foreach(PassiveItem item in PassiveItem.itemTypes) {
			goodDefs.Add (item);
		}

		int count = 0;
		foreach (MonsterDef def in goodDefs) {
			SetPortraitNumberOnLine (def, count);
			count++;
		}
		// Portraits past this list's length stay in the pool but are hidden, for example after
		// switching from a longer list.
		for (int i = count; i < displayedObjects.Count; i++) {
			displayedObjects [i].go.SetActive (false);
		}
	}

	/// <summary>
	/// Rebuilds on every enable so unlocks earned since the last visit show up; the view and its
	/// tabs always reset to the good list.
	/// </summary>
	void OnEnable() {
		TabClicked (GetTabForName ("GOOD"));
	}

	void DisplayBad() {
		string[] evilDefs = {"incoming enemy", "chase", "yeti", "directional distance", 
			"directional distance diagonal", "directional distance ice", 
			"patrol", "good patrol", "ice_world/patrol", "good patrol until distance", 
			"golden guard", "player copy", "ice_world/ice guard", 
			"desert/scorpion", "desert/cobra", "tech/swapper", "desert/snake", "ice_world/snail",
			"acid", "ice", "lava",
			"blocked floor active"};

		badDefs.Clear ();

		foreach(string name in evilDefs) {
			badDefs.Add (MonsterDef.GetMosterWithName (name));
		}

		int count = 0;
		foreach (MonsterDef def in badDefs) {
			SetPortraitNumberOnLine (def, count);
			count++;
		}
		for (int i = count; i < displayedObjects.Count; i++) {
			displayedObjects [i].go.SetActive (false);
		}
	}

	protected void SetPortraitNumberOnLine(MonsterDef def, int count) {
		// Both callers pass indices 0, 1, 2 in order, so a missing slot is always exactly the next
		// one to append.
		if (count >= displayedObjects.Count) {
			//just add new portraits
			Vector3 lineBAdjust = obj21.transform.position - obj11.transform.position;
			Vector3 lineAdjust = obj12.transform.position - obj11.transform.position;
			Vector3 startPosition = obj11.transform.position;

			// There are eight columns per row, and y uses integer division before the float
			// conversion. Index 13 gives x 5 and y 1, which places the clone five column steps
			// right of obj11 and one row step from it.
			float x = count % 8;
			float y = count/8;
			// obj11 is inactive after Start, so the clone also starts inactive until
			// SetActive(true) further down.
			GameObject go = (GameObject)Instantiate(obj11, startPosition+(lineBAdjust*x) + (lineAdjust*y), Quaternion.identity);
			go.transform.parent = transform;

			displayedObjects.Add (new DiscoveryDisplay{ def = def, go = go });
		

			// Tooltips are flipped for the last two columns, 6 and 7.
			if (count % 8 > 5) {
				go.GetComponent<TooltipTrigger>().flipped = true;
			}
		}

		displayedObjects[count].def = def;
		displayedObjects [count].go.transform.parent = transform;
		displayedObjects[count].go.GetComponent<TooltipTrigger>().def = def;

		SpriteRenderer sr = displayedObjects[count].go.GetComponent<SpriteRenderer>();
		// Setting white in the other branch resets the black tint when a reused slot now holds an
		// unlocked def.
		if(displayedObjects[count].def.locked) {
			sr.color = Color.black;
		} else {
			sr.color = Color.white;
		}

		displayedObjects[count].go.SetActive(true);
		displayedObjects[count].go.name = displayedObjects[count].def.name;
		sr.sprite = SpriteFinder.FindSprite (displayedObjects[count].def.GetFileNameWithHealthAndDirection());
	}
}
