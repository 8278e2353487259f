/*
 * Holds the text and sprite references for one local high-score row. Awake seeds portraits with
 * the two built-in slots so LocalHighScores can index them as 0 and 1 and append clones after
 * them.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalHighScoreLine : MonoBehaviour {
	public TextMesh gold;
	public TextMesh turns;
	public TextMesh level;
	public TextMesh playerName;
	public SpriteRenderer portrait_1, portrait_2;
	public List<GameObject> portraits = new List<GameObject> ();
	public SpriteRenderer background, backgroundDrop;
	public Color secondaryBackground, secondaryBackgroundDrop;
	public GameObject finishedGameFlag;

	void Awake() {
		portraits.Add (portrait_1.gameObject);
		portraits.Add (portrait_2.gameObject);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
