// A stand-in for the GoKit tween library's tween.

using UnityEngine;

/// <summary>
/// One running tween: moves its target along the config's path and ends exactly on the last node,
/// then runs onComplete once. A tween whose target was destroyed is dropped.
/// </summary>
public class AbstractGoTween {

	Transform target;
	float duration, elapsed;
	GoTweenConfig config;
	internal int startFrame = Time.frameCount;

	internal AbstractGoTween(Transform target, float duration, GoTweenConfig config) {
		this.target = target;
		this.duration = duration;
		this.config = config;
	}

	/// <summary>
	/// Advances one frame; true when the tween is over.
	/// </summary>
	internal bool Step() {
		if (target == null) {
			return true;
		}
		elapsed += Time.deltaTime;
		if (elapsed + 0.0001f < duration) {
			target.position = config.path.PointAt(elapsed / duration);
			return false;
		}
		target.position = config.path.End;
		if (config.complete != null) {
			config.complete(this);
		}
		return true;
	}
}
