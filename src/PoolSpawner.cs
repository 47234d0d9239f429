/*
 * A pool that releases objects at a steady rate while spawning is on. It places each object in an
 * optional area and passes it to an overridable hook, or calls another hook when the pool can give
 * nothing.
 */
using UnityEngine;

public class PoolSpawner : ObjectPool {
    public float spawnRate; //Objects per second.
    protected float spawnTimer;
    public bool spawning = false;
    public PoolSpawnerArea area;

    void Awake() {
        PoolAwake();
        SpawnerAwake();
    }
    protected void SpawnerAwake() {
        // Starting at 1 delays the first release by one interval of 1/spawnRate seconds.
        spawnTimer = 1f;
        if (area == null) {
            area = gameObject.GetComponent<PoolSpawnerArea>();
        }
    }

    void Update() {
        SpawnerUpdate();
    }
    protected void SpawnerUpdate() {
        if (spawning == true) {
            spawnTimer -= Time.deltaTime * spawnRate;
            // Whole intervals are spent in one frame and the remainder carries over: at rate 5, a
            // 0.5 s frame takes the timer from 1 to -1.5, spawns twice and leaves 0.5.
            while (spawnTimer <= 0) {
                spawnTimer++;
                Spawn();
            }
        }
    }

    protected void Spawn() {
        ObjectPoolObj obj = PullPoolObject();
        if (obj != null) {
            if (area != null) {
                area.RandomizeObjectLocation(obj);
            }
            OnSpawn(obj);
        } else {
            CouldntSpawn();
        }
    }
    protected virtual void OnSpawn(ObjectPoolObj obj) { }
    protected virtual void CouldntSpawn() { }
}
