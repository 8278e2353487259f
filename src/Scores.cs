using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

/// <summary>
/// The local score table and best level, stored as XML in PlayerPrefs "Scores".
/// </summary>
[System.Serializable]
public class Scores {

	public List<ScoreItem> scores = new List<ScoreItem>();
	public int _bestLevel;

	/// <summary>
	/// The run that just ended, set by the game.
	/// </summary>
	public static ScoreItem lastScore;

	static int? best;

	/// <summary>
	/// The stored _bestLevel when first read; assigning it changes only this value.
	/// </summary>
	public static int bestLevel {
		get {
			if(best == null){
				best = Load()._bestLevel;
			}
			return best.Value;
		}
		set { best = value; }
	}

	/// <summary>
	/// The stored table, or an empty one when nothing is stored.
	/// </summary>
	public static Scores Load(){
		string xml = PlayerPrefs.GetString("Scores", string.Empty);
		if(xml == string.Empty){
			return new Scores();
		}
		return (Scores)new XmlSerializer(typeof(Scores)).Deserialize(new StringReader(xml));
	}

	public void Save(){
		StringWriter w = new StringWriter();
		new XmlSerializer(typeof(Scores)).Serialize(w, this);
		PlayerPrefs.SetString("Scores", w.ToString());
	}

	/// <summary>
	/// Most gold first; equal gold keeps the stored order.
	/// </summary>
	public void SortTable(){
		scores = scores.OrderByDescending(s => s.gold).ToList();
	}
}
