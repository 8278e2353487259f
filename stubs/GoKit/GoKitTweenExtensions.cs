// A stand-in for the GoKit tween library's Transform extensions.

using UnityEngine;

/// <summary>
/// Tween shortcuts on Transform.
/// </summary>
public static class GoKitTweenExtensions {

	/// <summary>
	/// Moves in a straight line from the current position to end over duration seconds.
	/// </summary>
	public static AbstractGoTween positionTo(this Transform self, float duration, Vector3 end) {
		return Go.to(self, duration, new GoTweenConfig().positionPath(new GoSpline(new Vector3[] { self.position, end })));
	}
}
