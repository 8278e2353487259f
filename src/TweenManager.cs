using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the queued move tweens and plays them together through GoKit. Lives on its own object
/// of the running scene, so a scene load starts it afresh.
/// </summary>
public class TweenManager : MonoBehaviour {

	/// <summary>
	/// Seconds one move takes.
	/// </summary>
	const float moveTime = 0.1f;

	static TweenManager current;
	List<Transform> movers = new List<Transform>();
	List<Vector3> targets = new List<Vector3>();
	List<System.Action> callbacks = new List<System.Action>();

	public static TweenManager instance () {
		if (current == null) {
			current = new GameObject("TweenManager").AddComponent<TweenManager>();
		}
		return current;
	}

	/// <summary>
	/// Queues a move of mover to target; callback (may be null) runs when it ends.
	/// </summary>
	public void Add (Transform mover, Vector3 target, System.Action callback) {
		movers.Add(mover);
		targets.Add(target);
		callbacks.Add(callback);
	}

	/// <summary>
	/// Starts every queued move at once (each from where its object is now) and calls callback
	/// (with null) once when all have ended, at once when none is queued.
	/// </summary>
	public void StartPlay (System.Action<object> callback) {
		int left = movers.Count;
		if (left == 0) {
			callback(null);
			return;
		}
		for (int i = 0; i < movers.Count; i++) {
			System.Action done = callbacks[i];
			GoSpline path = new GoSpline(new Vector3[] { movers[i].position, targets[i] });
			Go.to(movers[i], moveTime, new GoTweenConfig().positionPath(path).onComplete(t => {
				if (done != null) {
					done();
				}
				if (--left == 0) {
					callback(null);
				}
			}));
		}
		movers.Clear();
		targets.Clear();
		callbacks.Clear();
	}
}
