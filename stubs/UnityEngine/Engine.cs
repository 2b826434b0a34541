// Stand-in for the Unity engine's player loop: the scene's objects, activation and lifecycle
// (Awake, OnEnable, Start, Update, OnDisable), coroutines, Instantiate, Destroy at the end of the
// frame, and script exceptions caught per call, logged and kept. The host drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static long counter;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Component> all = new List<Component>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>What scripts threw, caught per call as Unity does.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>The objects with no parent, in creation order.</summary>
		public static GameObject[] Roots { get { return roots.ToArray(); } }

		internal static long NextOrder() { return ++counter; }

		internal static void Register(GameObject go) { roots.Add(go); }
		internal static void Register(Component c) { all.Add(c); }

		/// <summary>Empties the scene, time, input, tweens and the kept exceptions.</summary>
		public static void Reset(int seed = 0)
		{
			roots.Clear(); all.Clear(); destroyQueue.Clear(); coroutines.Clear(); Exceptions.Clear();
			Time.Reset();
			Input.Reset();
			Random.InitState(seed);
			DG.Tweening.DOTween.Reset();
		}

		/// <summary>One frame: pending Starts, Updates, coroutines, tweens, particles, then Destroy.</summary>
		public static void Frame()
		{
			Time.Advance();
			Input.BeginFrame();
			foreach (Component c in all.ToArray())
				if (c.live && !c.started && !c.destroyed) { c.started = true; Call(c, "Start"); }
			foreach (Component c in all.ToArray())
				if (c.live && c.started && !c.destroyed) Call(c, "Update");
			StepCoroutines();
			DG.Tweening.DOTween.Step(Time.deltaTime);
			foreach (Component c in all.ToArray())
				if (c is ParticleSystem ps && !c.destroyed && c.go.activeInHierarchy) ps.Tick(Time.deltaTime);
			DestroyQueued();
		}

		/// <summary>Runs frames until the given game seconds have passed.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / Time.deltaTime);
			for (int i = 0; i < frames; i++) Frame();
		}

		public static void Report(Exception e)
		{
			Exceptions.Add(e);
			Console.Error.WriteLine("Exception: " + e);
		}

		/// <summary>Calls a method found by name (private ones too) with the given arguments, if the
		/// object has one that takes them; an exception is reported and the caller goes on.</summary>
		public static void Call(object target, string name, params object[] args)
		{
			MethodInfo m = Find(target.GetType(), name, args.Length);
			if (m == null && args.Length == 1) { m = Find(target.GetType(), name, 0); args = new object[0]; }
			if (m == null) return;
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (Exception e) { Report(e); }
		}

		static MethodInfo Find(Type type, string name, int count)
		{
			var key = (type, name, count);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == count) { found = m; break; }
			methods[key] = found;
			return found;
		}

		/// <summary>Brings every component under the object in line with its active and enabled
		/// state: Awake at first activation, OnEnable and OnDisable as it comes and goes.</summary>
		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed || c is Transform) continue;
				if (!c.awoken && go.activeInHierarchy) { c.awoken = true; Call(c, "Awake"); }
				bool live = c.awoken && go.activeInHierarchy && !c.destroyed && (!(c is Behaviour b) || b.enabled);
				if (live && !c.live) { c.live = true; Call(c, "OnEnable"); }
				else if (!live && c.live) { c.live = false; Call(c, "OnDisable"); }
			}
			foreach (Transform child in go.transform)
				Refresh(child.gameObject);
		}

		internal static T[] FindAll<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Component c in all)
				if (c is T t && !c.destroyed && c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabled))
					found.Add(t);
			return found.ToArray();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			if (Resume(co)) coroutines.Add(co);
			return co;
		}

		// Steps the routine once; false when it has ended.
		static bool Resume(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) return false;
			}
			catch (Exception e) { Report(e); return false; }
			if (co.routine.Current is WaitForSeconds w) co.resumeAt = Time.timeAsDouble + w.seconds;
			else co.resumeAt = 0;
			co.resumeFrame = Time.frameCount + 1;
			return true;
		}

		static void StepCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
				if (Time.frameCount < co.resumeFrame || Time.timeAsDouble < co.resumeAt - 1e-6) continue;
				if (!Resume(co)) coroutines.Remove(co);
			}
		}

		static void DestroyQueued()
		{
			Object[] queued = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in queued)
			{
				if (o.destroyed) continue;
				if (o is GameObject go)
				{
					go.SetActive(false);
					if (go.transform.parent != null) go.transform.parent = null;
					roots.Remove(go);
					MarkDestroyed(go);
				}
				else if (o is Component c)
				{
					if (c.live) { c.live = false; Call(c, "OnDisable"); }
					c.destroyed = true;
					c.go.components.Remove(c);
				}
			}
			all.RemoveAll(c => c.destroyed);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform) MarkDestroyed(child.gameObject);
		}

		// Instantiate: copies the tree with its components. Public and [SerializeField] fields are
		// copied as Unity serializes them: a reference into the copied tree points at its copy, lists,
		// arrays and [Serializable] classes are copied element by element, a null string becomes "",
		// the rest is shared.
		internal static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			copy.activeSelf = false;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, pair.Value, map);
			copy.name = source.name + "(Clone)";
			if (parent != null) copy.transform.parent = parent;
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			copy.activeSelf = source.activeSelf;
			Refresh(copy);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.activeSelf = false;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.layer = source.layer;
			copy.tag = source.tag;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.go = copy;
				copy.components.Add(made);
				Register(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform)
				CopyTree(child.gameObject, map).transform.parent = copy.transform;
			copy.activeSelf = source.activeSelf;
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
						f.SetValue(to, f.FieldType == typeof(string) ? f.GetValue(from) ?? "" : MapValue(f.GetValue(from), map));
		}

		static object MapValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : value;
			if (value is Array array)
			{
				Array made = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) made.SetValue(MapValue(array.GetValue(i), map), i);
				return made;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList made = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) made.Add(MapValue(item, map));
				return made;
			}
			if (value != null && !(value is string) && value.GetType().IsClass && (value.GetType().Attributes & TypeAttributes.Serializable) != 0)
			{
				object made = Activator.CreateInstance(value.GetType(), true);
				CopyFields(value, made, map);
				return made;
			}
			return value;
		}
	}
}
