/*
 * Freeze effect on a cooldown: Start registers callbacks that, on ending, reset the character's
 * temporary height to -1 and, on cooldown, play an unfreeze particle.
 */
using UnityEngine;

public class Frozen : CooldownComponent {
	// Use this for initialization
	void Start () {
		SetOnEndAction(EndAction);
		onCooldownAction = OnCooldown;
	}

	void OnEnable() {
		SetOverlayName ("ice_world/freeze");
	}

	protected void EndAction() {
		RLCharacter character = GetComponent<RLCharacter>();
		character.tempHeight = -1;
	}


	protected void OnCooldown() {
		if (ParticleLibrary.GetInstance() != null) {
			ParticleLibrary.GetInstance().PlayAt("unfreeze", transform.position, new Quaternion());
		}
	}
}
