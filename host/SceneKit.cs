// The host's tools for scene builders: they create the objects, components and wiring that a scene file held.
using System;
using System.Reflection;
using UnityEngine;

static class SceneKit
{
	// A new object at its parent's place (or at the root).
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) { go.transform.parent = parent.transform; go.transform.localPosition = Vector3.zero; }
		if (!active) go.SetActive(false);
		return go;
	}

	// A new object at this place under its parent (or in the world).
	public static Transform Point(GameObject parent, string name, Vector3 local)
	{
		Transform t = Obj(name, parent).transform;
		t.localPosition = local;
		return t;
	}

	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	// A child with one component: a label, a sprite, a script.
	public static T Child<T>(GameObject parent, string name, bool active = true) where T : Component
	{
		return Add<T>(Obj(name, parent, active));
	}

	public static UILabel Label(GameObject parent, string name, string text = "")
	{
		UILabel label = Child<UILabel>(parent, name);
		label.text = text;
		return label;
	}

	// Sets a field (public or [SerializeField] private) as the scene file did.
	public static void Set(object target, string field, object value)
	{
		FieldInfo f = null;
		for (Type t = target.GetType(); t != null && f == null; t = t.BaseType)
			f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
		if (f == null) throw new MissingFieldException(target.GetType().Name, field);
		f.SetValue(target, value);
	}

	// Points a button's UIEventListener.onClick at a handler that takes the clicked object, as the scene did.
	public static void OnClick(GameObject button, Component target, string method)
	{
		MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		UIEventListener.Get(button).onClick += (UIEventListener.VoidDelegate)Delegate.CreateDelegate(typeof(UIEventListener.VoidDelegate), target, m);
	}

	// A template for Instantiate: kept out of the scene, like a prefab asset.
	public static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		go.isPrefab = true;
		return go;
	}
}
