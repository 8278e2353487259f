// Stand-in for the game engine's Transform: position and hierarchy (no parent rotation or scale applied).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Position, rotation and parent of a GameObject; foreach runs over its children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		[System.NonSerialized] internal List<Transform> children = new List<Transform>();
		[System.NonSerialized] Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = world;
			}
		}

		internal Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public IEnumerator GetEnumerator ()
		{
			return new List<Transform>(children).GetEnumerator();
		}
	}
}
