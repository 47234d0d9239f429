/*
 * Lives on each pooled object and counts down a lifetime after every activation. When the time
 * runs out, or when asked, it hands itself back to its pool, and destroying it removes it from the
 * pool's list.
 */
using UnityEngine;

public class ObjectPoolObj : MonoBehaviour {
    protected ObjectPool homePool;

    public float lifeTime;

    protected float lifeTimer;

    void OnDestroy() {
        PoolObjDestroyed();
    }
    protected virtual void PoolObjDestroyed() {
        homePool.RemovePoolObject(this);
    }

    void Update() {
        PoolObjUpdate();
    }
    protected virtual void PoolObjUpdate() {
        // A lifetime of zero or less never counts down, so the object stays active until it is
        // returned.
        if (lifeTimer > 0) {
            lifeTimer -= Time.deltaTime;
            if (lifeTimer <= 0f) {
                OnLifeTimeOut();
                RemovePoolObject();
            }
        }
    }
    protected virtual void OnLifeTimeOut() { }



    public void CreatedByPool(ObjectPool home) {
        homePool = home;
    }

    public virtual void Initialize() {
        gameObject.SetActive(true);
        lifeTimer = lifeTime;
    }

    /* Removes from pool. */
    public virtual void RemovePoolObject() {
        // The object is returned before it is deactivated because the pool lowers its count only
        // for objects that are still active.
        homePool.ReturnToPool(this);
        gameObject.SetActive(false);
    }
}
