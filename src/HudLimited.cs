using UnityEngine;

/// <summary>
/// Holds no behaviour of its own beyond HudParentComponent.
/// </summary>
public class HudLimited : HudParentComponent {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
