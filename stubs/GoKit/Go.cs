// A stand-in for the GoKit tween library: position tweens only, advanced once a frame.

using UnityEngine;

/// <summary>
/// Starts tweens; they are driven by a hidden runner object made on first use.
/// </summary>
public static class Go {

	static GoKitRunner runner;

	/// <summary>
	/// Moves target along config's path over duration seconds, from the next frame on.
	/// </summary>
	public static AbstractGoTween to(Transform target, float duration, GoTweenConfig config) {
		if (runner == null) {
			GameObject go = new GameObject("GoKit");
			Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<GoKitRunner>();
		}
		AbstractGoTween tween = new AbstractGoTween(target, duration, config);
		runner.tweens.Add(tween);
		return tween;
	}
}
