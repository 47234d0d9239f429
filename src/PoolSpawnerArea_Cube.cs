/*
 * Places an object at a random offset from this transform, drawing each axis separately between
 * its min and max; this transform's rotation and scale are not applied.
 */
using UnityEngine;

public class PoolSpawnerArea_Cube : PoolSpawnerArea {
    public Vector3 minRange;
    public Vector3 maxRange;
    public override void RandomizeObjectLocation(ObjectPoolObj obj) {
        Vector3 pos = transform.position;
        pos.x += Random.Range(minRange.x, maxRange.x);
        pos.y += Random.Range(minRange.y, maxRange.y);
        pos.z += Random.Range(minRange.z, maxRange.z);
        obj.transform.position = pos;
    }
}
