/*
 * Shows up to ten saved local scores as rows with gold, turns, level reached and the portraits of
 * the characters who joined. Awake caches one portrait sprite per character def and instantiates
 * the ten rows. OnEnable reloads and redraws through DisplayScores, which loads and sorts Scores,
 * fills each row and calls SetPortraitNumberOnLine once per distinct character. OnDisable hides
 * the rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalHighScores : MonoBehaviour {
	public GameObject HighscoreLine;

	protected LocalHighScoreLine[] lines;
	private int lineCount = 10;

	Dictionary<string, Sprite> characterPortraits = new Dictionary<string, Sprite>();

	void Awake() {
		foreach(MonsterDef def in MonsterDef.characterDefs) {
			// SetPortraitNumberOnLine looks names up here. Every name in charactersJoined must be
			// one of these keys, or the indexer throws KeyNotFoundException.
			characterPortraits[def.name] = SpriteFinder.FindSprite("interface/portrait_"+def.name);
		}
		lines = new LocalHighScoreLine[lineCount];
		for (int i = 0; i < lineCount; i++) {
			lines [i] = ((GameObject)Instantiate (HighscoreLine)).GetComponent<LocalHighScoreLine> ();
			lines[i].transform.parent = this.transform;
		}
	}

	protected void DisplayScores() {
		Scores scores = Scores.Load ();
		scores.SortTable ();

		for (int i = 0; i < lineCount; i++) {
			//is there a score to display 
			if(i >= scores.scores.Count) {				//if not hide this item
				lines[i].gameObject.SetActive(false);
			} else {
				lines[i].gameObject.SetActive(true);
				ScoreItem score = scores.scores[i];
				// Rows step 0.8 down from y 8, so row 3 sits at y 5.6 relative to this object.
				lines[i].transform.position = transform.position + new Vector3(-0.4f, 8f-i*0.8f, 0);
				if(score.won) {
					lines[i].level.text = "complete";
					lines[i].finishedGameFlag.SetActive(true);
				} else {
					// levelReached is shown plus one, so a value of 0 displays as 1.
					lines[i].level.text = (score.world+" "+(score.levelReached+1).ToString());
					lines[i].finishedGameFlag.SetActive(false);
				}

				lines[i].gold.text = score.gold.ToString();
				lines[i].turns.text = score.turns.ToString()+" turns";

				//get list of characters
				//sort by move type
				List<string> scorePortraits = new List<string>();
				// Walking backwards keeps one entry per name. The move-type sort then replaces
				// that order, and List.Sort does not keep equal items in their original order.
				for(int j=score.charactersJoined.Count-1;j>=0; j--) {
					if(!scorePortraits.Contains(score.charactersJoined[j]))
						scorePortraits.Add(score.charactersJoined[j]);
				}

				scorePortraits.Sort( delegate(string item1, string item2) {
					int item1MoveCount = (int)MonsterDef.GetDefWithName(item1, MonsterDef.characterDefs).moveType;
					int item2MoveCount = (int)MonsterDef.GetDefWithName(item2, MonsterDef.characterDefs).moveType;
					
					return item1MoveCount.CompareTo(item2MoveCount);
				});

				int count = 0;
				foreach(string str in scorePortraits) {
					SetPortraitNumberOnLine(str, i, count);
					count++;
				}
				if(count< lines[i].portraits.Count) {
					for(int x = count; x<lines[i].portraits.Count; x++) {
						lines[i].portraits[x].SetActive(false);
					}
				}
			}

		}
	}

	protected void SetPortraitNumberOnLine(string characterName, int lineNumber, int characterCount) {
		// Slots 0 and 1 always exist. From the third character on, a clone of portrait_1 is added
		// only if that slot is missing. It is offset by the portrait_1-to-portrait_2 step times
		// the index, so index 2 sits two steps from portrait_1.
		if (characterCount >= 2 && lines[lineNumber].portraits.Count < characterCount+1) {
			GameObject portrait = (GameObject)Instantiate(lines[lineNumber].portrait_1.gameObject, lines[lineNumber].portrait_1.transform.position + (lines[lineNumber].portrait_2.transform.position - lines[lineNumber].portrait_1.transform.position)*characterCount, Quaternion.identity);
			portrait.transform.parent = lines[lineNumber].transform;
			lines[lineNumber].portraits.Add(portrait);
		}

		lines[lineNumber].portraits [characterCount].SetActive (true);
		SpriteRenderer sr = lines[lineNumber].portraits[characterCount].GetComponent<SpriteRenderer>();
		sr.sprite = characterPortraits[characterName];
		// Earlier portraits get a higher sorting order and draw over later ones where they
		// overlap.
		sr.sortingOrder = 100-characterCount;
	}

	/// <summary>
	/// The rows are separate child objects, so disabling only this component would leave them
	/// visible.
	/// </summary>
	void OnDisable() {
		for (int i = 0; i < lineCount; i++) {
			lines[i].gameObject.SetActive(false);
		}
	}

	void OnEnable() {
		for (int i = 0; i < lineCount; i++) {
			// DisplayScores then hides again any rows that have no score.
			if(lines != null && lines[i] != null) {
				lines[i].gameObject.SetActive(true);
			}
		}
		DisplayScores ();
	}
}
