/*
 * Spawns a random cloud prefab at random intervals, offset vertically from the spawn point. The
 * value from GetRandomHeight sets both the height offset and the cloud's distMult, so higher
 * clouds move faster.
 */
using UnityEngine;
using System.Collections.Generic;

public class CloudSpawner : MonoBehaviour 
{
	public List<Cloud> cloudPrefabs;
	
	public Transform spawnPoint;
	public Transform destroyPoint;
	
	public float spawnHeight;
	
	public float minSpawnDelay;
	public float maxSpawnDelay;
	protected float spawnDelay;
	
	// Use this for initialization
	void Start () 
	{
		NewSpawnDelay();
	}
	
	// Update is called once per frame
	void Update () 
	{
		spawnDelay -= Time.deltaTime;
		if(spawnDelay <= 0)
		{
			NewSpawnDelay();
			SpawnCloud();
		}
	}
	
	protected void NewSpawnDelay()
	{
		spawnDelay = Random.Range(minSpawnDelay, maxSpawnDelay);
	}
	
	protected void SpawnCloud()
	{
		Vector3 spawnSpot = spawnPoint.position;
		
		float spawnHeight = GetRandomHeight();
		
		spawnSpot.y += spawnHeight * this.spawnHeight;
		
		int cloudIndex = Random.Range(0,cloudPrefabs.Count);
		
		Cloud cl = (Cloud)Instantiate(cloudPrefabs[cloudIndex], spawnSpot, Quaternion.identity);
		cl.destroyPoint = destroyPoint;
		// Height 0 gives half speed and height 1 gives full speed. For example, a height of 0.6
		// gives 0.8.
		cl.distMult = .5f + .5f * spawnHeight;
		
		cl.transform.parent = transform;
	}
	
	protected float GetRandomHeight()
	{
		// A value under 0.5 is kept with probability value*2 and is otherwise drawn again, so low
		// heights are rarer. A value of 0.1 is kept one time in five, while 0.5 and above are
		// always kept.
		float value = Random.Range(0f,1f);
		
		if(value < .5f)
		{
			float mult = value*2;
			
			if(Random.Range(0f,1f) > mult)
			{
				return GetRandomHeight();
			}
		}
		
		return value;
	}
}
