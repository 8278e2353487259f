using UnityEngine;

/// <summary>
/// A status that lasts some monster turns on a character. When CooldownTick has counted turns
/// down to zero, onCooldownAction runs, the overlay goes, the end action runs and the component
/// removes itself.
/// </summary>
public class CooldownComponent : MonoBehaviour {
	public int turns = 1;
	public System.Action onCooldownAction;
	System.Action onEndAction;
	GameObject overlay;

	public void SetOnEndAction (System.Action action) {
		onEndAction = action;
	}

	/// <summary>
	/// Shows the sprite at path over the character (this object's RLCharacter).
	/// </summary>
	public void SetOverlayName (string path) {
		overlay = GetComponent<RLCharacter>().AddSprite(path);
	}

	/// <summary>
	/// One turn passes; called by AllTogether.MonsterProcess.
	/// </summary>
	public void CooldownTick () {
		if (--turns > 0) {
			return;
		}
		if (onCooldownAction != null) {
			onCooldownAction();
		}
		if (overlay != null) {
			Destroy(overlay);
		}
		if (onEndAction != null) {
			onEndAction();
		}
		Destroy(this);
	}
}
