/*
 * Moves a cloud rightward at a random speed and scale, and destroys it once its end point passes
 * the destroy point.
 */
using UnityEngine;

public class Cloud : MonoBehaviour 
{
	public Transform endPoint;
	
	public float minScale;
	public float maxScale;
	public float minSpeed;
	public float maxSpeed;
	public float distMult = 1;
	
	protected float useSpeed;
	
	public Transform destroyPoint;
	
	public int alternateOrder;
	public float alternateChance;
	
	protected Transform myTransform;
	
	
	// Use this for initialization
	void Start () 
	{
		myTransform = transform;
		
		myTransform.localScale = Vector3.one * Random.Range(minScale, maxScale);
		// CloudSpawner sets distMult right after Instantiate, before Start runs, so this speed
		// uses the spawner's height-based multiplier.
		useSpeed = Random.Range(minSpeed, maxSpeed) * distMult;
		
		float chance = Random.Range(0f,1f);
		
		// With alternateChance at 0.3, about three clouds in ten draw with alternateOrder.
		if(chance < alternateChance)
		{
			SpriteRenderer ren = gameObject.GetComponentInChildren<SpriteRenderer>();

			ren.sortingOrder = alternateOrder;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 pos = myTransform.position;
		
		pos.x += useSpeed * Time.deltaTime;
		
		myTransform.position = pos;
		
		if(endPoint.position.x > destroyPoint.position.x)
		{
			Destroy(gameObject);
		}
	}
}
