// Stand-in for the object pool plug-in (ObjectPoolExtensions), with real pooling: a recycled copy
// is kept inactive and handed out again by the next Spawn of its prefab.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPoolExtensions
{
	static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();
	static readonly Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject>();

	internal static void Clear()
	{
		pools.Clear();
		spawned.Clear();
	}

	public static void CreatePool<T>(this T prefab) where T : Component => CreatePool(prefab.gameObject, 0);
	public static void CreatePool(this GameObject prefab) => CreatePool(prefab, 0);
	public static void CreatePool(this GameObject prefab, int initialPoolSize)
	{
		if (pools.ContainsKey(prefab)) return;
		var list = pools[prefab] = new List<GameObject>();
		for (int i = 0; i < initialPoolSize; i++)
		{
			var obj = Object.Instantiate(prefab);
			obj.SetActive(false);
			list.Add(obj);
		}
	}

	public static T Spawn<T>(this T prefab, Vector3 position) where T : Component =>
		Spawn(prefab.gameObject, position, prefab.transform.rotation).GetComponent<T>();
	public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component =>
		Spawn(prefab.gameObject, position, rotation).GetComponent<T>();
	public static GameObject Spawn(this GameObject prefab, Vector3 position) =>
		Spawn(prefab, position, prefab.transform.rotation);

	/// <summary>A recycled copy if the pool has one, else a new copy; active, at that place.</summary>
	public static GameObject Spawn(this GameObject prefab, Vector3 position, Quaternion rotation)
	{
		GameObject obj = null;
		if (pools.TryGetValue(prefab, out List<GameObject> list))
		{
			list.RemoveAll(o => !o);
			if (list.Count > 0)
			{
				obj = list[0];
				list.RemoveAt(0);
				obj.transform.position = position;
				obj.transform.rotation = rotation;
			}
		}
		if (obj == null) obj = (GameObject)Object.Instantiate(prefab, position, rotation);
		obj.SetActive(true);
		if (list != null) spawned[obj] = prefab;
		return obj;
	}

	public static void Recycle<T>(this T obj) where T : Component => Recycle(obj.gameObject);
	/// <summary>A pooled copy goes back to its pool, inactive; any other object is destroyed.</summary>
	public static void Recycle(this GameObject obj)
	{
		if (spawned.TryGetValue(obj, out GameObject prefab))
		{
			spawned.Remove(obj);
			pools[prefab].Add(obj);
			obj.SetActive(false);
		}
		else Object.Destroy(obj);
	}
}
