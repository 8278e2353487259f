// A stand-in for the GoKit tween library's driver object.

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Advances every running tween once a frame and drops the finished ones.
/// </summary>
public class GoKitRunner : MonoBehaviour {

	internal List<AbstractGoTween> tweens = new List<AbstractGoTween>();

	void Update() {
		foreach (AbstractGoTween t in tweens.ToArray()) {
			if (t.startFrame != Time.frameCount && t.Step()) {
				tweens.Remove(t);
			}
		}
	}
}
