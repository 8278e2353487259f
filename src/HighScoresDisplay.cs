/*
 * Switches between local and Steam leaderboard score views with tabs, enabling one of two score
 * components on the same object.
 */
using UnityEngine;
using System.Collections.Generic;

public class HighScoresDisplay : MonoBehaviour {

	LocalHighScores lhs;
	GlobalHighScores ghs;

	public List<TabSelect> tabGroup = new List<TabSelect>();

	// Use this for initialization
	void Start () {
		// Without Steam, only the Local tab stays visible.
		if (!SteamManager.Initialized) {
			foreach(TabSelect tab in tabGroup) {
				if(tab.name != "Local")
					tab.gameObject.SetActive(false);
			}

		}

		foreach (TabSelect tab in tabGroup) {
			tab.OnClick = TabClicked;
			tab.SetUnselected ();
		}

		lhs = GetComponent<LocalHighScores> ();
		ghs = GetComponent<GlobalHighScores> ();
		// Turning the component on and then off fires the GlobalHighScores OnEnable and OnDisable
		// once each.
		ghs.enabled = true;

		ghs.enabled = false;

		// This only changes how the tab looks; lhs keeps whatever enabled state it already has.
		GetTabForName ("Local").SetSelected ();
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

		if (b.name == "Local") {
			ghs.enabled = false;
			lhs.enabled = true;
		} else if (b.name == "Global") {
			ghs.leaderboardRequestType = Steamworks.ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal;
			ghs.RequestScores();
			ghs.enabled = true;
			lhs.enabled = false;
		} else {
			ghs.leaderboardRequestType = Steamworks.ELeaderboardDataRequest.k_ELeaderboardDataRequestFriends;
			ghs.RequestScores();
			ghs.enabled = true;
			lhs.enabled = false;
		}
	}

	

	// Update is called once per frame
	void Update () {
	
	}
}
