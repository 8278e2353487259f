using UnityEngine;

/// <summary>
/// One portrait slot of the discoveries grid: the def shown and its object.
/// </summary>
public class DiscoveryDisplay {

	public MonsterDef def;
	public GameObject go;
}
