using UnityEngine;
using System.Collections.Generic;
using Steamworks;

/// <summary>
/// Steam leaderboard rows on the high-score panel: reuses LocalHighScores' rows (built by its
/// Awake) to show each entry's user name and score.
/// </summary>
public class GlobalHighScores : LocalHighScores {

	public ELeaderboardDataRequest leaderboardRequestType;

	List<LeaderboardEntry> entries = new List<LeaderboardEntry>();

	/// <summary>
	/// Downloads the board of leaderboardRequestType and shows it; rows without an entry hide.
	/// </summary>
	public void RequestScores(){
		entries = SteamUserStats.DownloadLeaderboardEntries(leaderboardRequestType, 1, lines.Length);
		for(int i = 0; i < entries.Count; i++){
			LocalHighScoreLine line = lines[i];
			line.transform.position = transform.position + new Vector3(-0.4f, 8f-i*0.8f, 0);
			line.playerName.text = entries[i].userName;
			line.gold.text = entries[i].score.ToString();
			line.level.text = line.turns.text = string.Empty;
			line.finishedGameFlag.SetActive(false);
			foreach(GameObject p in line.portraits){
				p.SetActive(false);
			}
		}
		OnEnable();
	}

	void OnEnable(){
		for(int i = 0; i < lines.Length; i++){
			lines[i].gameObject.SetActive(i < entries.Count);
		}
	}

	void OnDisable(){
		foreach(LocalHighScoreLine line in lines){
			line.gameObject.SetActive(false);
		}
	}
}
