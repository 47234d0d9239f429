/*
 * Switches the first PoolSpawner on this object or its children when activated. Index 0 turns
 * spawning off, 1 turns it on and 2 toggles it, while any other index changes nothing; Complete is
 * called in every case.
 */
using UnityEngine;

//Enables or disables pool spawner or toggles it.
public class PoolSpawnerEnabler : Activators.Activator {
	protected PoolSpawner spawner;
	
	void Awake() {
		spawner = gameObject.GetComponentInChildren<PoolSpawner>();
    }

    protected override void OnActivate(int activationIndex) {
        switch (activationIndex) {
            case 0:
                spawner.spawning = false;
                break;
            case 1:
                spawner.spawning = true;
                break;
            case 2:
                spawner.spawning = !spawner.spawning;
                break;
        }
        Complete();
    }
}
