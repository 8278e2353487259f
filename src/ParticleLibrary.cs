/*
 * Keeps named pools of pre-instantiated particle prefabs so that effects are reused round-robin
 * instead of being created during play. Awake instantiates each prefab a fixed number of times,
 * moves every renderer to the particles sorting layer, parents the copies under this object, stops
 * them, and then publishes itself as the static instance. PlayAt moves the next copy in a pool to
 * a position and rotation and plays it, while GetNextSystem hands back the next copy without
 * playing it. Both advance the same cursor, so a pool of n copies restarts its oldest copy on the
 * next request after n.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// currentPlaying is the index of the next copy to hand out, kept within the list by modulo.
/// </summary>
public class ParticlePool
{
	public List<GameObject> systems = new List<GameObject>();
	public int currentPlaying = 0;
}

public class ParticleLibrary : MonoBehaviour {

	public GameObject gold;
	public GameObject goldsmall;
	public GameObject heal;
	public GameObject enemySpawn;
	public GameObject acidPool;
	public GameObject lavaPool;
	public GameObject skull;
	public GameObject snoozeEffect;
	public GameObject notChoosenWaiter;
	public GameObject blockBreakIce;
	public GameObject blockBreakTech;
	public GameObject blockBreakDungeon;
	public GameObject blockBreakDesert;
	public GameObject unfreeze;
	public GameObject acidStep;
	public GameObject lavaStep;
	public GameObject ankhStaff;
	public GameObject lifeSteal;
	public GameObject acidBoots;
	public GameObject lavaBoots;
	public GameObject scarabGet;

	public Dictionary<string, ParticlePool> systems = new Dictionary<string, ParticlePool>();

	/// <summary>
	/// Set at the end of Awake; GetInstance returns null until then.
	/// </summary>
	static ParticleLibrary instance;

	/// <summary>
	/// The counts are copies per effect. Callers must use these key strings, some of which differ
	/// from the field names, and a repeated key would make Dictionary.Add throw.
	/// </summary>
	void Awake() {
		AddNew("scarabGet", scarabGet, 1);
		AddNew("snoozeEffect", snoozeEffect, 2);
		AddNew("goldsmall", goldsmall, 4);
		AddNew("heal", heal, 4);
		AddNew("gold", gold, 4);
		AddNew("deathSkull", skull, 6);
		AddNew("enemySpawn", enemySpawn, 6);
		AddNew("acidPool", acidPool, 10);
		AddNew("lavaPool", lavaPool, 10);
		AddNew("notChoosenWaiter", notChoosenWaiter, 1);
		AddNew("blockBreakI", blockBreakIce, 4);
		AddNew ("blockBreakT", blockBreakTech, 4);
		AddNew ("blockBreakC", blockBreakDungeon, 4);
		AddNew ("blockBreakD", blockBreakDesert, 4);
		AddNew("unfreeze", unfreeze, 5);
		AddNew("lavaStep", lavaStep, 8);
		AddNew("acidStep", acidStep, 8);
		AddNew("ankhStaff", ankhStaff, 1);
		AddNew("lifeSteal", lifeSteal, 1);
		AddNew("acidBoots", acidBoots, 1);
		AddNew("lavaBoots", lavaBoots, 1);
		instance = this;
	}

	public static ParticleLibrary GetInstance() {
		return instance;
	}

	void AddNew(string name, GameObject prefab, int nSystems = 1) {
		ParticlePool pool = new ParticlePool();
		for(int i = 0; i < nSystems; i++) {
			var obj = (GameObject)Instantiate(prefab);
			pool.systems.Add(obj);
			// Every renderer in the copy's hierarchy, at any depth, is moved to the particles
			// layer so effects sort apart from sprites.
			SetRendererRecursively(obj.transform);
			obj.transform.parent = transform;
			// Copies start stopped, so nothing plays until PlayAt.
			StopRecursively(obj.transform);
		}
		systems.Add(name, pool);
	}

	void SetRendererRecursively(Transform top) {
		if (top.renderer) {
			top.renderer.sortingLayerName = "particles";
 		}

		foreach(Transform t in top) {
			SetRendererRecursively(t);
		}
	}

	public void PlayRecursively(Transform top) {
		if (top.GetComponent<ParticleSystem>()) {
			top.GetComponent<ParticleSystem>().Play();
		}

		foreach(Transform t in top) {
			PlayRecursively(t);
		}
	}

	public void StopRecursively(Transform top) {
		if (top.GetComponent<ParticleSystem>()) {
			top.GetComponent<ParticleSystem>().Stop();
		}
		
		foreach(Transform t in top) {
			StopRecursively(t);
		}
	}

	/// <summary>
	/// An unknown name returns null. With a pool of 4 and the cursor at 3, copy 3 plays and the
	/// cursor wraps to 0.
	/// </summary>
	public GameObject PlayAt(string name, Vector3 location, Quaternion direction = default(Quaternion)) {
		if (!systems.ContainsKey(name)) {
			return null;
		}
		var pool = systems[name];
		int currentPlaying = pool.currentPlaying;
		pool.systems[currentPlaying].transform.position = location;
		pool.systems[currentPlaying].transform.rotation = direction;
		PlayRecursively(pool.systems[currentPlaying].transform);
		pool.currentPlaying = (pool.currentPlaying + 1) % pool.systems.Count;
		return pool.systems[currentPlaying];
	}

	/// <summary>
	/// Unlike PlayAt, an unknown name logs a warning; the copy returned is not moved or played.
	/// </summary>
	public GameObject GetNextSystem(string name) {
		if (!systems.ContainsKey(name)) {
			Debug.LogWarning("missing system: " + name);
			return null;
		}
		var pool = systems[name];
		int currentPlaying = pool.currentPlaying;
		pool.currentPlaying = (pool.currentPlaying + 1) % pool.systems.Count;
		return pool.systems[currentPlaying];
	}

}
