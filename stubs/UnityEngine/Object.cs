// Stand-in for the game engine's base object (UnityEngine.Object): only what the scripts and the host call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object. A destroyed object compares equal to null and converts to false.
	/// </summary>
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName = string.Empty;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull (Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull(o);
		}

		public static bool operator == (Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) {
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Equals compares references only, so a destroyed object is not Equals(null) here, unlike
		/// Unity, which compares as == does.
		/// </summary>
		public override bool Equals (object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// ToString gives the bare name, unlike Unity, which appends the type in parentheses.
		/// </summary>
		public override string ToString ()
		{
			return name;
		}

		public static Object Instantiate (Object original)
		{
			return Engine.Clone(original, null);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.Clone(original, position);
			GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
			go.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj)
		{
			Engine.Destroy(obj, true);
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Engine.Live()) {
				if (!go.activeInHierarchy) {
					continue;
				}
				foreach (Component c in go.components) {
					if (type.IsInstanceOfType(c)) {
						return c;
					}
				}
			}
			return null;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}
	}
}
