using UnityEngine;

/// <summary>
/// Base of the in-game HUDs; holds the info box that tooltips write into.
/// </summary>
public class HudParentComponent : MonoBehaviour {

	public TextMesh infobox;
}
