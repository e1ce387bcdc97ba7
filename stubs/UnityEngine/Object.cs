// Stand-in for the Unity engine: Object (null once destroyed), Instantiate, Destroy, DontDestroyOnLoad, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";
		public virtual string name { get => objName; set => objName = value; }

		internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T c = Instantiate(original);
			Transform t = c is GameObject g ? g.transform : (c as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return c;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			if (Alive(obj)) Engine.destroyQueue.Add((obj, Time.time + t));
		}
		public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			// Marks any object, child or root, as persistent; Unity acts only on root objects or
			// components on them, and otherwise logs a warning and does nothing.
			if (g != null) g.persistent = true;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Engine.objects.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) return g;
				foreach (Component c in g.components)
					if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		// Instantiate: clones the hierarchy, then copies component fields, pointing references
		// into the original hierarchy at their clones; Awake/OnEnable run as for new components.
		static Object Clone(Object original)
		{
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				// Objects outside the hierarchy, such as materials, are copied field by field with
				// no deeper copies, so arrays and lists are shared with the original, unlike
				// Unity, which copies their serialized data.
				Object copy = (Object)original.MemberwiseClone();
				copy.destroyed = false;
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			var added = new List<Component>();
			GameObject root = CloneTree(src, null, map, added);
			root.name = src.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
			foreach (Component c in added) Engine.Added(c);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> added)
		{
			var g = new GameObject(src.name) { tag = src.tag, activeSelfRaw = src.activeSelf };
			if (src.transform is RectTransform) g.AddRaw(typeof(RectTransform));
			Transform t = g.transform;
			t.parentT = parent;
			parent?.children.Add(t);
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			map[src] = g;
			map[src.transform] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = g.AddRaw(c.GetType());
				map[c] = n;
				added.Add(n);
			}
			foreach (Transform child in src.transform.children.ToArray())
				CloneTree(child.gameObject, t, map, added);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabledRaw = b.enabled;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || !(engineType || serialized)) continue;
					if (engineType && t == typeof(Transform)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) copy.Add(Remap(x, map));
				return copy;
			}
			return v;
		}
	}
}
