// Stand-in for the game engine's GameObject: a named, activatable holder of components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A scene object. Components get their messages through the Engine life cycle.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keep;
		internal bool prefab;

		public Transform transform { get; private set; }

		public GameObject () : this("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public void SetActive (bool value)
		{
			if (active == value) {
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) {
				Engine.SetLive(this, value);
			}
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour) {
				Engine.Wake((MonoBehaviour)c);
			}
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c)) {
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T> ()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponents<T> ()
		{
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T) {
					found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}
	}
}
