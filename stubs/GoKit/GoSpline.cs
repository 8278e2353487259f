// A stand-in for the GoKit tween library's path: straight segments through the nodes.

using UnityEngine;

/// <summary>
/// A path of straight segments through the nodes, travelled evenly by length.
/// </summary>
public class GoSpline {

	Vector3[] nodes;

	public GoSpline(Vector3[] nodes) {
		this.nodes = nodes;
	}

	internal Vector3 End {
		get { return nodes[nodes.Length - 1]; }
	}

	/// <summary>
	/// The point a fraction t (0 to 1) of the path's length along it.
	/// </summary>
	internal Vector3 PointAt(float t) {
		float d = 0;
		for (int i = 1; i < nodes.Length; i++) {
			d += Vector3.Distance(nodes[i - 1], nodes[i]);
		}
		d *= t;
		for (int i = 1; i < nodes.Length; i++) {
			float l = Vector3.Distance(nodes[i - 1], nodes[i]);
			if (d < l) {
				return Vector3.Lerp(nodes[i - 1], nodes[i], d / l);
			}
			d -= l;
		}
		return End;
	}
}
