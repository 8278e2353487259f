// Stand-in for the game engine's MonoBehaviour: script base with messages and coroutines.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of the scripts. The Engine sends the life cycle messages by name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool notified;
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartRoutine(this, routine, null);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return Engine.StartRoutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine (string methodName)
		{
			Engine.StopRoutines(this, methodName);
		}
	}
}
