using UnityEngine;

/// <summary>
/// A hero that starts locked (those with a "_lockhint" def); the state is stored in PlayerPrefs
/// "unlock_" + name.
/// </summary>
public class Unlock {

	public string name;
	public string unlockObjDisplay;
	public bool isUnlocked;

	static Unlock[] unlocks = {
		new Unlock("ice_mage"), new Unlock("builder"), new Unlock("miner"), new Unlock("astral"), new Unlock("necromancer")
	};

	Unlock(string _name){
		name = _name;
		unlockObjDisplay = "interface/portrait_" + name;
	}

	public static void SetUnlockStates(){
		foreach(Unlock u in unlocks){
			u.isUnlocked = PlayerPrefs.GetInt("unlock_" + u.name, 0) == 1;
		}
	}

	/// <summary>
	/// Null for a hero that is never locked.
	/// </summary>
	public static Unlock GetUnlockWithName(string name){
		foreach(Unlock u in unlocks){
			if(u.name == name){
				return u;
			}
		}
		return null;
	}

	/// <summary>
	/// True for a hero that is never locked; otherwise the state last read or stored.
	/// </summary>
	public static bool isCharUnlocked(string name){
		Unlock u = GetUnlockWithName(name);
		return u == null || u.isUnlocked;
	}

	public void StoreUnlock(){
		PlayerPrefs.SetInt("unlock_" + name, 1);
		isUnlocked = true;
	}
}
