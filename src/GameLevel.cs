/*
 * Level preset: butterfly type count and time limit in seconds.
 */
using UnityEngine;

public class GameLevel : MonoBehaviour {

	public int butterflyCount;
    
    public float timePerLevel;
}
