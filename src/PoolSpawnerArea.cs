/*
 * Base for shapes that choose where a spawned object is placed.
 */
using UnityEngine;

public abstract class PoolSpawnerArea : MonoBehaviour {
    public abstract void RandomizeObjectLocation(ObjectPoolObj obj);
}
