/*
 * Reuses copies of prefabs. Spawn hands back an inactive copy of the prefab, placed and activated,
 * or instantiates a new one. Despawn deactivates a copy it handed out so a later Spawn can reuse
 * it, and destroys any other object. A shard that LocationController.Update destroys and
 * InvokeSpaceObject then despawns in the same frame is put back here and destroyed at the end of
 * that frame; it then compares equal to null, and Spawn skips it.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
    static Dictionary<GameObject, HashSet<GameObject>> free = new Dictionary<GameObject, HashSet<GameObject>>();
    static Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        if (!free.ContainsKey(prefab))
        {
            free.Add(prefab, new HashSet<GameObject>());
        }
        foreach (GameObject copy in free[prefab])
        {
            if (copy != null)
            {
                free[prefab].Remove(copy);
                copy.transform.position = position;
                copy.transform.rotation = rotation;
                copy.SetActive(true);
                return copy;
            }
        }
        free[prefab].Clear();
        GameObject newCopy = Object.Instantiate(prefab, position, rotation);
        prefabOf[newCopy] = prefab;
        return newCopy;
    }

    public static void Despawn(GameObject obj)
    {
        GameObject prefab;
        if (prefabOf.TryGetValue(obj, out prefab))
        {
            obj.SetActive(false);
            free[prefab].Add(obj);
        }
        else
        {
            Object.Destroy(obj);
        }
    }
}
