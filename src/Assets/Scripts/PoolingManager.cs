using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps used copies of prefabs to hand out again instead of making new ones.
/// </summary>
public static class PoolingManager
{
    private static Dictionary<GameObject, GameObject> s_PrefabOf = new Dictionary<GameObject, GameObject>();
    private static Dictionary<GameObject, Stack<GameObject>> s_Pools = new Dictionary<GameObject, Stack<GameObject>>();

    public static GameObject Create(GameObject prefab)
    {
        Stack<GameObject> pool;
        if (s_Pools.TryGetValue(prefab, out pool) && pool.Count > 0)
        {
            GameObject pooled = pool.Pop();
            pooled.SetActive(true);
            return pooled;
        }

        GameObject made = (GameObject)Object.Instantiate(prefab);
        s_PrefabOf[made] = prefab;
        return made;
    }

    /// <summary>
    /// Puts a pooled object away for use again; any other object is destroyed.
    /// </summary>
    public static void Recycle(GameObject gameObject)
    {
        GameObject prefab;
        if (!s_PrefabOf.TryGetValue(gameObject, out prefab))
        {
            Object.Destroy(gameObject);
            return;
        }

        gameObject.SetActive(false);
        gameObject.transform.parent = null;
        Stack<GameObject> pool;
        if (!s_Pools.TryGetValue(prefab, out pool))
        {
            pool = new Stack<GameObject>();
            s_Pools[prefab] = pool;
        }
        pool.Push(gameObject);
    }
}
