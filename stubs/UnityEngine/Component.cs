// Stand-in for the game engine's Component: a part attached to a GameObject.
namespace UnityEngine
{
	/// <summary>
	/// A part of a GameObject; its name is the GameObject's.
	/// </summary>
	public class Component : Object
	{
		[System.NonSerialized] internal GameObject owner;

		public GameObject gameObject {
			get { return owner; }
			internal set { owner = value; }
		}

		public Transform transform {
			get { return owner.transform; }
		}

		public Renderer renderer {
			get { return owner.GetComponent<Renderer>(); }
		}

		public override string name {
			get { return owner == null ? base.name : owner.name; }
			set {
				if (owner == null) {
					base.name = value;
				} else {
					owner.name = value;
				}
			}
		}

		public Component GetComponent (System.Type type)
		{
			return owner.GetComponent(type);
		}

		public T GetComponent<T> ()
		{
			return owner.GetComponent<T>();
		}

		public T[] GetComponents<T> ()
		{
			return owner.GetComponents<T>();
		}
	}
}
