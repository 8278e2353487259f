// A stand-in for the GoKit tween library's tween settings.

using System;

/// <summary>
/// Fluent tween settings: the position path and the completion callback.
/// </summary>
public class GoTweenConfig {

	internal GoSpline path;
	internal Action<AbstractGoTween> complete;

	public GoTweenConfig positionPath(GoSpline spline) {
		path = spline;
		return this;
	}

	public GoTweenConfig onComplete(Action<AbstractGoTween> action) {
		complete = action;
		return this;
	}
}
