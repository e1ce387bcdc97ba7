// Builders for placeholder scenes: a GameObject per panel, button, text and image.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ArcheryHost
{
	/// <summary>
	/// Builds placeholder scene objects: Obj creates a named GameObject, optionally parented, and
	/// every helper except Add and Canvas puts its component on an Obj result; Panel can park a
	/// page off screen, and Button gives its object an Image before the Button.
	/// </summary>
	public static class Kit
	{
		public static GameObject Obj(string name, Transform parent = null)
		{
			GameObject go = new GameObject(name);
			// worldPositionStays false keeps the new object's local transform, so it sits at its
			// parent's origin.
			if (parent != null)
				go.transform.SetParent(parent, false);
			return go;
		}

		public static T Add<T>(GameObject go) where T : Component
		{
			return go.AddComponent<T>();
		}

		public static GameObject Panel(string name, Transform parent, bool offScreen)
		{
			GameObject go = Obj(name, parent);
			// x -1500 lies outside Host's 1000-unit on-screen radius, so Host doesn't list the
			// panel's buttons and texts.
			if (offScreen)
				go.transform.localPosition = new Vector3(-1500f, 0f, 0f);
			return go;
		}

		public static Text Text(string name, Transform parent, string text = "")
		{
			Text t = Obj(name, parent).AddComponent<Text>();
			t.text = text;
			return t;
		}

		public static Image Image(string name, Transform parent)
		{
			return Obj(name, parent).AddComponent<Image>();
		}

		public static Button Button(string name, Transform parent, UnityAction onClick)
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<Image>();
			Button b = go.AddComponent<Button>();
			if (onClick != null)
				b.onClick.AddListener(onClick);
			return b;
		}

		public static GameObject Canvas(string name)
		{
			GameObject go = Obj(name);
			go.AddComponent<Canvas>();
			return go;
		}
	}
}
