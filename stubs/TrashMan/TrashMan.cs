// Stand-in for the TrashMan pooling library, written for this project: spawn hands out a pooled copy of a
// prefab (or a new one) and activates it; despawn deactivates a copy and returns it to its prefab's pool.
using System.Collections.Generic;
using UnityEngine;

public static class TrashMan
{
    static readonly Dictionary<GameObject, Stack<GameObject>> _pools = new Dictionary<GameObject, Stack<GameObject>>();
    static readonly Dictionary<GameObject, GameObject> _prefabOf = new Dictionary<GameObject, GameObject>();

    public static GameObject spawn(GameObject prefab, Vector3 position = default(Vector3), Quaternion rotation = default(Quaternion))
    {
        Stack<GameObject> pool;
        GameObject go = null;
        if (_pools.TryGetValue(prefab, out pool))
        {
            while (go == null && pool.Count > 0) go = pool.Pop();
        }
        if (go == null)
        {
            go = Object.Instantiate(prefab, position, rotation);
            _prefabOf[go] = prefab;
        }
        // A reused copy keeps its old rotation in this stub, whereas TrashMan sets both position
        // and rotation.
        go.transform.position = position;
        go.SetActive(true);
        return go;
    }

    public static void despawn(GameObject go)
    {
        GameObject prefab;
        if (!_prefabOf.TryGetValue(go, out prefab))
        {
            Object.Destroy(go);
            return;
        }
        go.SetActive(false);
        if (!_pools.ContainsKey(prefab)) _pools[prefab] = new Stack<GameObject>();
        _pools[prefab].Push(go);
    }
}
