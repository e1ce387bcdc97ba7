// Stand-in for the Unity engine: GameObject, Component and Behaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform trans;
		internal bool activeSelfRaw = true, persistent, dying;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddRaw(typeof(Transform));
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Transform transform => trans;
		public bool activeSelf => activeSelfRaw;
		public bool activeInHierarchy => activeSelfRaw && (trans.parentT == null || trans.parentT.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelfRaw == value || destroyed) return;
			var states = Engine.ActiveStates(trans);
			activeSelfRaw = value;
			Engine.ApplyActive(states);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			if (typeof(Transform).IsAssignableFrom(type) && (type == typeof(Transform) || trans is RectTransform)) return trans;
			Component c = AddRaw(type);
			Engine.Added(c);
			return c;
		}

		// Attaches a new component without life-cycle calls; a RectTransform replaces the Transform.
		internal Component AddRaw(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			if (c is Transform t)
			{
				if (trans != null) { t.TakeFrom(trans); components[0] = t; }
				else components.Insert(0, t);
				trans = t;
			}
			else components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T x) return x;
			return default;
		}
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default;
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in trans.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default;
		}
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			void Walk(GameObject g)
			{
				if (!g.activeInHierarchy) return;
				found.AddRange(g.components.OfType<T>());
				foreach (Transform child in g.trans.children) Walk(child.gameObject);
			}
			Walk(this);
			return found.ToArray();
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = trans; t != null; t = t.parentT)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default;
		}

		/// <summary>
		/// Compares the whole name only; Unity's Find also accepts a path, with parent and child
		/// names joined by '/', and such a path matches nothing here.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		/// <summary>
		/// A tag that no object carries, including one never defined, gives null here, while Unity
		/// throws for a tag that is not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.trans;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; }
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
	}

	public class Behaviour : Component
	{
		internal bool enabledRaw = true;
		public bool enabled
		{
			get => enabledRaw;
			set { if (enabledRaw != value) { enabledRaw = value; Engine.EnabledChanged(this); } }
		}
	}
}
