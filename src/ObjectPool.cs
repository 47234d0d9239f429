/*
 * Keeps a reusable set of spawned objects and turns them on and off instead of destroying them. A
 * pool asset that is not in the scene hands every request to a scene copy. That copy is found in
 * the static registry by source or by name, or instantiated on first use. Each scene pool adds
 * itself to the registry when it wakes and leaves it when destroyed. Pulling first reactivates an
 * inactive object and creates a new one only while the size limit allows, and returning an object
 * deactivates it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {
    /// <summary>
    /// Registry of every awake pool, shared by all pools and searched when an asset pool needs its
    /// scene copy; the first pool to wake, or the first lookup, creates it.
    /// </summary>
    public static List<ObjectPool> pools;
    /// <summary>
    /// The asset this scene copy was instantiated from; it stays null for pools placed in the scene
    /// directly.
    /// </summary>
    [HideInInspector]
    public ObjectPool original;
    /// <summary>
    /// Set true when the pool wakes; isPrefab is its negation, so an asset keeps false and routes
    /// its calls to a scene copy.
    /// </summary>
    [HideInInspector]
    public bool scenePool = false;
    /// <summary>
    /// Cached scene copy for an asset pool, filled on first use so the registry is searched only
    /// once.
    /// </summary>
    protected ObjectPool instancedPool;

    public GameObject poolPrefab;
    protected List<ObjectPoolObj> pool;

    //Pool Parameters
    public Transform parentTo;
    public int maxPoolSize = 0; //Negative or zero for infinite pool size.
    public bool randomPick = false; //Picks available object from pool randomly.
    public bool uniquePool;

    /// <summary>
    /// Objects currently active through this pool; raised on each pull and by PoolAwake for objects
    /// already active, lowered only in ReturnToPool.
    /// </summary>
    protected int activeAmount = 0;

    
    /* Similar to multiton from presentation, handling the pools. Core of the Object Pooling Handling*/
    public static ObjectPool GetInstancedPool(ObjectPool poolPrefab) {
        // A scene pool is its own instance, so it is returned unchanged.
        if (poolPrefab.isPrefab == false) { return poolPrefab; }
        if (pools == null) { pools = new List<ObjectPool>(); }
        // A source match returns at once, while a name match is only remembered, so the last
        // same-named pool in the registry is used when no source match turns up.
        ObjectPool foundSameName = null;
        for (int i=0; i<pools.Count; i++) {
            // Pools marked unique are never shared, so both the source match and the name match
            // skip them.
            if (pools[i].uniquePool == false) {
                //Is original same?
                if (pools[i].original == poolPrefab) { return pools[i]; }
                //Link object with same name if it's there.
                if (pools[i].gameObject.name == poolPrefab.name) { foundSameName = pools[i]; }
            }
        }
        //Reuse Same Named Pool?
        if (foundSameName != null) { return foundSameName; }
        //Instance a new one if there isn't same name pool and instance params supplied
        GameObject instance = (GameObject)Instantiate(poolPrefab.gameObject, Vector3.one, Quaternion.identity);
        // The copy's own Awake registers it, and giving it the asset's name lets later lookups by
        // name find it.
        instance.name = poolPrefab.gameObject.name;
        ObjectPool newPool = instance.GetComponent<ObjectPool>();
        newPool.original = poolPrefab;
        newPool.scenePool = true;
        return newPool;
    }
    public bool isPrefab { get { return !scenePool; } }

    public int poolSize {
        get {
            // Counts members in every state; it is zero before the first pull creates the list.
            if (pool != null) return pool.Count;
            return 0;
        }
    }
    public ObjectPoolObj GetObject(int i) {
        // Out-of-range indexes give null instead of throwing; the list must already exist.
        if (i >= 0 && i < pool.Count) {
            return pool[i];
        }
        return null;
    }

    public int totalActiveAmount { get { return activeAmount; } }



/* Unity Built In Events */
    void Awake() {
        PoolAwake();
    }
    protected virtual void PoolAwake() {
        if (pools == null) { pools = new List<ObjectPool>(); }
        pools.Add(this);

        scenePool = true; //this pool is inside scene!
        if (pool != null) {
            for (int i = 0; i < pool.Count; i++) {
                // Objects already in the list are adopted: each is linked back to this pool,
                // parented, and counted if it is active.
                pool[i].CreatedByPool(this);
                //Assign transform parent.
                if (parentTo != null) { pool[i].transform.parent = parentTo; }
                else { pool[i].transform.parent = this.transform; }
                //Check for active objects in pool
                if (pool[i].gameObject.activeSelf == true) {
                    // Calling Initialize on an already active object restarts its lifetime.
                    pool[i].Initialize();
                    activeAmount++;
                }
            }
        }
    }
    void OnDestroy() {
        // Keeps the registry from handing out a destroyed pool.
        pools.Remove(this);
    }

    /* API for the client */
    /* Returns the pool instance if this is a prefab, null otherwise.*/
    protected ObjectPool CheckIfPrefabAndGetInstance() {
        // The scene copy is cached so later calls skip the registry search.
        if (isPrefab == true) {
            if (instancedPool != null) { return instancedPool; }
            instancedPool = ObjectPool.GetInstancedPool(this);
            return instancedPool;
        }
        return null;
    }
    public ObjectPoolObj PullPoolObject() {
        ObjectPool checkedPool = CheckIfPrefabAndGetInstance();
        if (checkedPool != null) { return checkedPool.PullPoolObject(); }

        if (pool == null) { pool = new List<ObjectPoolObj>(); }
        // Reuse comes first; a new object is created only when none is inactive, and that call
        // returns null at the size limit.
        ObjectPoolObj obj = GetNonUsedFromPool(randomPick);
        if (obj != null) {
            obj.Initialize();
            activeAmount++;
            return obj;
        }
        return CreateNewPoolObject();
    }
    public ObjectPoolObj GetNonUsedFromPool(bool random) {
        ObjectPool checkedPool = CheckIfPrefabAndGetInstance();
        if (checkedPool != null) { return checkedPool.GetNonUsedFromPool(random); }

        if (pool == null) { pool = new List<ObjectPoolObj>(); }
        List<ObjectPoolObj> targets = null;
        if (random == true) { targets = new List<ObjectPoolObj>(); }

        // Inactive objects are free. In ordered mode the first one found returns at once; in
        // random mode all are gathered, so free objects at indexes 1 and 4 give two candidates and
        // Random.Range(0, 2) picks one.
        for (int i = 0; i < pool.Count; i++) {
            ObjectPoolObj obj = pool[i];
            if (obj.gameObject.activeSelf == false) {
                if (random == false) {
                    return obj;
                } else {
                    targets.Add(obj);
                }
            }
        }
        if (random == true && targets.Count > 0) {
            int randomSelect = Random.Range(0, targets.Count);
            return targets[randomSelect];
        }
        // Null means every pooled object is active.
        return null;
    }
    public ObjectPoolObj CreateNewPoolObject() {
        ObjectPool checkedPool = CheckIfPrefabAndGetInstance();
        if (checkedPool != null) { return checkedPool.CreateNewPoolObject(); }

        if (pool == null) { pool = new List<ObjectPoolObj>(); }
        // A limit of zero or less never blocks; with maxPoolSize 3 and three members, no fourth is
        // made and null is returned.
        if (maxPoolSize <= 0 || pool.Count < maxPoolSize) {
            GameObject instance = (GameObject)Instantiate(poolPrefab, Vector3.zero, Quaternion.identity);
            ObjectPoolObj obj = instance.GetComponent<ObjectPoolObj>();
            // Objects without the component get a plain one, so any GameObject can be pooled.
            if(obj == null) { obj = instance.AddComponent<ObjectPoolObj>(); }
            obj.CreatedByPool(this);
            //Assign transform parent.
            if (parentTo != null) { obj.transform.parent = parentTo; }
            else { obj.transform.parent = this.transform; }

            // The object is added before Initialize, so it is already a member when it is later
            // returned.
            pool.Add(obj);
            obj.Initialize();
            activeAmount++;
            return obj;
        }
        return null;
    }

    public ObjectPoolObj PullAndPlacePoolObject(Vector3 position) {
        // Placement is skipped when nothing could be pulled, and the caller receives null; the two
        // overloads below behave the same way.
        ObjectPoolObj obj = PullPoolObject();
        if (obj != null) {
            obj.transform.position = position;
        }
        return obj;
    }
    public ObjectPoolObj PullAndPlacePoolObject(Quaternion rotation) {
        ObjectPoolObj obj = PullPoolObject();
        if (obj != null) {
            obj.transform.rotation = rotation;
        }
        return obj;
    }
    public ObjectPoolObj PullAndPlacePoolObject(Vector3 position, Quaternion rotation) {
        ObjectPoolObj obj = PullPoolObject();
        if (obj != null) {
            obj.transform.position = position;
            obj.transform.rotation = rotation;
        }
        return obj;
    }

    public void RemovePoolObject(ObjectPoolObj obj) {
        // Drops the object from the list without changing its active state or the active count.
        if (pool != null && pool.Contains(obj) == true) { pool.Remove(obj); }
    }
    public virtual void ReturnToPool(ObjectPoolObj obj) {
        if (pool != null && pool.Contains(obj) == true) {
            // Only active objects lower the count, so returning the same object twice subtracts
            // only once.
            if (obj.gameObject.activeSelf == true) {
                activeAmount--;
                obj.gameObject.SetActive(false);
            }
        }
    }
}
