// Part of the game engine stand-in: the object list, the life cycle, coroutines, level loading and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The engine's own state: every object, running coroutines, the scene builders and one frame's order.
	/// </summary>
	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<string> log = new List<string>();
		internal static Dictionary<string, KeyValuePair<string, Action>> scenes = new Dictionary<string, KeyValuePair<string, Action>>(StringComparer.OrdinalIgnoreCase);
		internal static List<MonoBehaviour> asleep = new List<MonoBehaviour>();
		internal static List<Action> input = new List<Action>();
		internal static List<KeyCode> keyEvents = new List<KeyCode>();
		internal static List<string> shownGui = new List<string>();
		internal static int building;
		internal static bool inFrame;
		internal static string pendingLevel;
		internal static AsyncOperation pendingLoad;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// Scene objects (not destroyed, not prefab assets), in creation order.
		/// </summary>
		internal static List<GameObject> Live ()
		{
			return objects.FindAll(go => !go.destroyed && !go.prefab);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in Live()) {
				foreach (Component c in go.components.ToArray()) {
					if (c is MonoBehaviour) {
						all.Add((MonoBehaviour)c);
					}
				}
			}
			return all;
		}

		/// <summary>
		/// The message on the most derived class that declares it, private ones of base classes included.
		/// </summary>
		static MethodInfo Find (Type type, string message)
		{
			string key = type.FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = m;
			}
			return m;
		}

		internal static bool Has (MonoBehaviour b, string message)
		{
			return Find(b.GetType(), message) != null;
		}

		/// <summary>
		/// Calls the message; an exception is logged and kept, as the engine does, and the frame goes on.
		/// </summary>
		internal static void Send (MonoBehaviour b, string message)
		{
			MethodInfo m = Find(b.GetType(), message);
			if (m == null || b.destroyed) {
				return;
			}
			try {
				IEnumerator routine = m.Invoke(b, null) as IEnumerator;
				if (routine != null) {
					StartRoutine(b, routine, null);
				}
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			}
		}

		static void Report (Exception e)
		{
			Host.Errors.Add(e);
			log.Add("exception: " + e.GetType().Name + ": " + e.Message);
		}

		/// <summary>
		/// Awake when the object is active (deferred while a scene is built), then OnEnable when enabled.
		/// </summary>
		internal static void Wake (MonoBehaviour b)
		{
			if (b.destroyed || b.gameObject.prefab) {
				return;
			}
			if (building > 0) {
				if (!asleep.Contains(b)) {
					asleep.Add(b);
				}
				return;
			}
			if (!b.gameObject.activeInHierarchy) {
				return;
			}
			if (!b.awoken) {
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.isEnabled && !b.notified && b.gameObject.activeInHierarchy && !b.destroyed) {
				b.notified = true;
				Send(b, "OnEnable");
			}
		}

		static void Sleep (MonoBehaviour b)
		{
			if (b.notified) {
				b.notified = false;
				Send(b, "OnDisable");
			}
		}

		internal static void EnabledChanged (MonoBehaviour b)
		{
			if (!b.isEnabled) {
				Sleep(b);
			} else if (b.awoken) {
				Wake(b);
			}
		}

		/// <summary>
		/// The object became active or inactive in the hierarchy: wakes or puts to sleep it and its active children.
		/// </summary>
		internal static void SetLive (GameObject go, bool live)
		{
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && live) {
					Wake(b);
				} else if (b != null) {
					Sleep(b);
					StopRoutines(b, null);
				}
			}
			foreach (Transform child in go.transform) {
				if (child.gameObject.active) {
					SetLive(child.gameObject, live);
				}
			}
		}

		internal static void Destroy (Object obj, bool messages)
		{
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (obj == null) {
				return;
			}
			if (go != null) {
				foreach (Transform child in go.transform) {
					Destroy(child.gameObject, messages);
				}
				foreach (Component part in go.components.ToArray()) {
					Destroy(part, messages);
				}
				go.transform.parent = null;
				objects.Remove(go);
			} else if (c != null) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && messages) {
					Sleep(b);
					if (b.awoken) {
						Send(b, "OnDestroy");
					}
				}
				if (b != null) {
					StopRoutines(b, null);
				}
				if (!(c is Transform)) {
					c.gameObject.components.Remove(c);
				}
			}
			obj.destroyed = true;
		}

		/// <summary>
		/// Copies the whole hierarchy; fields that point inside it (arrays and lists too) point at the copies.
		/// </summary>
		internal static Object Clone (Object original, Vector3? position)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			foreach (KeyValuePair<object, object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
				}
			}
			if (copy.activeInHierarchy) {
				SetLive(copy, true);
			}
			return (Object)map[original];
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name);
			go.active = source.active;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.rotation = source.transform.rotation;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					Component part = (Component)Activator.CreateInstance(c.GetType());
					go.Attach(part);
					map[c] = part;
				}
			}
			foreach (Transform child in source.transform) {
				CopyTree(child.gameObject, go.transform, map);
			}
			return go;
		}

		/// <summary>
		/// Engine components copy every field; scripts copy their public ones. Delegates are not copied.
		/// </summary>
		static void CopyFields (Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType) {
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Private fields marked SerializeField are skipped here, while Unity's
					// Instantiate copies them along with the public ones.
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType) || (!engine && !f.IsPublic)) {
						continue;
					}
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap (object value, Dictionary<object, object> map)
		{
			object copy;
			if (value == null || value is string) {
				return value;
			}
			if (map.TryGetValue(value, out copy)) {
				return copy;
			}
			Array array = value as Array;
			if (array != null) {
				Array items = (Array)array.Clone();
				for (int i = 0; i < items.Length; i++) {
					items.SetValue(Remap(array.GetValue(i), map), i);
				}
				return items;
			}
			if (value is IList && value.GetType().IsGenericType) {
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value) {
					list.Add(Remap(item, map));
				}
				return list;
			}
			// Any other reference, such as an instance of a serializable class, is shared with the
			// original here; Unity's Instantiate gives the copy its own instance of such a field's
			// value.
			return value;
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine r = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			routines.Add(r);
			Step(r);
			return r;
		}

		internal static void StopRoutines (MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine r in routines) {
				if (r.owner == owner && (methodName == null || r.methodName == methodName)) {
					r.done = true;
				}
			}
		}

		static void Step (Coroutine r)
		{
			try {
				if (!r.routine.MoveNext()) {
					r.done = true;
					return;
				}
			} catch (Exception e) {
				r.done = true;
				Report(e);
				return;
			}
			r.wait = r.routine.Current;
			r.yieldFrame = Time.frame;
			WaitForSeconds seconds = r.wait as WaitForSeconds;
			if (seconds != null) {
				r.until = Time.time + seconds.seconds;
			}
		}

		static bool Ready (Coroutine r)
		{
			if (r.wait is WaitForEndOfFrame) {
				return true;
			}
			if (r.wait is AsyncOperation) {
				return ((AsyncOperation)r.wait).isDone;
			}
			if (r.wait is Coroutine) {
				return ((Coroutine)r.wait).done;
			}
			return Time.frame > r.yieldFrame && (!(r.wait is WaitForSeconds) || Time.time >= r.until - 1e-4f);
		}

		static void StepRoutines (bool endOfFrame)
		{
			foreach (Coroutine r in routines.ToArray()) {
				if (!r.done && (r.wait is WaitForEndOfFrame) == endOfFrame && Ready(r)) {
					Step(r);
				}
			}
			routines.RemoveAll(r => r.done);
		}

		internal static void LoadLevel (string name)
		{
			KeyValuePair<string, Action> scene;
			if (!scenes.TryGetValue(name, out scene)) {
				Debug.LogError("Level '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in Live()) {
				if (go.transform.parent == null && !go.keep) {
					Destroy(go, true);
				}
			}
			Application.loadedLevelName = scene.Key;
			building++;
			try {
				scene.Value();
			} finally {
				building--;
			}
			List<MonoBehaviour> wake = asleep;
			asleep = new List<MonoBehaviour>();
			foreach (MonoBehaviour b in wake) {
				Wake(b);
			}
		}

		/// <summary>
		/// Start, the host's input, Update, coroutines, OnGUI (a layout pass and one pass per key), end of frame.
		/// </summary>
		internal static void Frame ()
		{
			inFrame = true;
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.notified && !b.started && !b.destroyed) {
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (Action a in input) {
				a();
			}
			input.Clear();
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.notified && b.started) {
					Send(b, "Update");
				}
			}
			// Nothing sends LateUpdate here; Unity sends it to every enabled script once a frame,
			// after Update and these coroutines.
			StepRoutines(false);
			// No Repaint event is sent here, unlike Unity, which runs OnGUI for a Repaint pass
			// every frame.
			List<Event> events = new List<Event> { new Event { type = EventType.Layout } };
			foreach (KeyCode k in keyEvents) {
				events.Add(new Event { type = EventType.KeyDown, keyCode = k });
			}
			foreach (Event e in events) {
				Event.current = e;
				GUI.drawn = new List<string>();
				GUI.slidersDrawn = 0;
				foreach (MonoBehaviour b in Behaviours()) {
					if (b.notified && b.started && Has(b, "OnGUI")) {
						Send(b, "OnGUI");
					}
				}
			}
			shownGui = GUI.drawn;
			StepRoutines(true);
			inFrame = false;
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
				pendingLoad.isDone = true;
			}
			Time.frame++;
			keyEvents.Clear();
			Input.pressed.Clear();
			Input.mousePressed = false;
		}
	}
}
