// Does for a built scene what Unity's scene file does for the scripts: the serialized fields that a
// builder left unassigned get values. A string becomes "", an array or list empty, a serializable
// class a new instance; a field of an engine object type links to the scene's object named after
// the field, else to the only object of that type, else to a blank placeholder named after the
// field, made a child of the field's owner. Fields of a prefab link inside the prefab.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Linker
{
	public static void Link(List<GameObject> created)
	{
		var queue = new Queue<GameObject>(created);
		while (queue.Count > 0)
		{
			GameObject go = queue.Dequeue();
			if (go == null) continue;
			foreach (Component c in go.GetComponents<Component>())
				if (c.GetType().Namespace != "UnityEngine") LinkComponent(c, queue);
		}
	}

	static void LinkComponent(Component c, Queue<GameObject> queue)
	{
		foreach (FieldInfo f in Engine.SerializedFields(c.GetType()))
		{
			// The engine's own state and a button's target are set by whoever builds the scene.
			if (f.DeclaringType.Namespace == "UnityEngine" || f.DeclaringType == typeof(tk2dUIItem)) continue;
			object v = f.GetValue(c);
			if (v != null && !(v is Object && (Object)v == null)) continue;
			object r = Resolve(c, f, queue);
			if (r != null) f.SetValue(c, r);
		}
	}

	static object Resolve(Component owner, FieldInfo f, Queue<GameObject> queue)
	{
		Type t = f.FieldType;
		if (t == typeof(string)) return "";
		if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
		if (!typeof(Object).IsAssignableFrom(t))
			return t.IsValueType || t.GetConstructor(Type.EmptyTypes) == null ? null : Activator.CreateInstance(t);
		GameObject root = owner.transform.root.gameObject;
		bool inPrefab = Engine.IsPrefab(root);
		List<GameObject> scope = new List<GameObject>();
		if (inPrefab) scope.AddRange(Tree(root));
		else foreach (GameObject go in Engine.Objects()) if (!Engine.IsPrefab(go.transform.root.gameObject)) scope.Add(go);

		bool isGameObject = t == typeof(GameObject);
		bool isComponent = typeof(Component).IsAssignableFrom(t);
		foreach (GameObject go in scope)
			if (string.Equals(go.name, f.Name, StringComparison.OrdinalIgnoreCase))
			{
				if (isGameObject) return go;
				if (isComponent && go.GetComponent(t) != null) return go.GetComponent(t);
			}
		if (isComponent)
		{
			Component only = null;
			int count = 0;
			foreach (GameObject go in scope) { Component c = go.GetComponent(t); if (c != null) { only = c; count++; } }
			if (count == 1) return only;
		}
		if (!isGameObject && !isComponent)
		{
			if (t.IsAbstract) return null;
			var asset = (Object)Activator.CreateInstance(t, true);
			asset.name = f.Name;
			return asset;
		}
		var holder = new GameObject(f.Name);
		holder.transform.SetParent(owner.transform, false);
		queue.Enqueue(holder);
		if (isGameObject) return holder;
		Type concrete = t == typeof(Collider) ? typeof(BoxCollider) : t == typeof(Renderer) ? typeof(MeshRenderer) : t;
		if (concrete.IsAbstract) return null;
		// A placeholder script is kept inactive, so it is there to be called but does not run.
		if (typeof(MonoBehaviour).IsAssignableFrom(concrete)) holder.SetActive(false);
		return holder.AddComponent(concrete);
	}

	/// <summary>An object and all below it.</summary>
	public static IEnumerable<GameObject> Tree(GameObject go)
	{
		yield return go;
		foreach (Transform child in go.transform)
			foreach (GameObject g in Tree(child.gameObject)) yield return g;
	}
}
