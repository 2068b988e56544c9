// Stand-in for the shared generic Unity object pool (ObjectPool): inactive clones of a prefab are
// kept for reuse, spawned by activating them and recycled by deactivating them.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	// Prefab -> its inactive clones waiting for reuse.
	private static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();
	// Clone -> the prefab it was made from.
	private static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

	/// <summary>Fills the prefab's pool up to initialPoolSize inactive clones.</summary>
	public static void CreatePool<T>(T prefab, int initialPoolSize) where T : Component
	{
		GameObject key = prefab.gameObject;
		List<GameObject> pool;
		if (!pools.TryGetValue(key, out pool))
		{
			pool = new List<GameObject>();
			pools[key] = pool;
		}
		// Clones destroyed with an earlier scene are forgotten.
		pool.RemoveAll(g => g == null);
		foreach (GameObject dead in new List<GameObject>(prefabOf.Keys))
		{
			if (dead == null)
			{
				prefabOf.Remove(dead);
			}
		}
		while (pool.Count < initialPoolSize)
		{
			GameObject clone = ((T)Object.Instantiate(prefab)).gameObject;
			clone.SetActive(false);
			prefabOf[clone] = key;
			pool.Add(clone);
		}
	}

	public static T Spawn<T>(T prefab) where T : Component
	{
		return Spawn(prefab, prefab.transform.position, prefab.transform.rotation);
	}

	public static T Spawn<T>(T prefab, Vector3 position) where T : Component
	{
		return Spawn(prefab, position, prefab.transform.rotation);
	}

	internal static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		GameObject key = prefab.gameObject;
		List<GameObject> pool;
		if (!pools.TryGetValue(key, out pool))
		{
			// A prefab never pooled is simply cloned.
			return (T)Object.Instantiate(prefab, position, rotation);
		}
		GameObject obj = null;
		while (obj == null && pool.Count > 0)
		{
			obj = pool[pool.Count - 1];
			pool.RemoveAt(pool.Count - 1);
		}
		if (obj == null)
		{
			obj = ((T)Object.Instantiate(prefab, position, rotation)).gameObject;
			prefabOf[obj] = key;
			return obj.GetComponent<T>();
		}
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.SetActive(true);
		return obj.GetComponent<T>();
	}

	/// <summary>Deactivates a pooled object for reuse; an object from no pool is destroyed.</summary>
	public static void Recycle<T>(T obj) where T : Component
	{
		GameObject go = obj.gameObject;
		GameObject key;
		if (!prefabOf.TryGetValue(go, out key))
		{
			Object.Destroy(go);
			return;
		}
		go.SetActive(false);
		List<GameObject> pool = pools[key];
		if (!pool.Contains(go))
		{
			pool.Add(go);
		}
	}
}
