/*
 * A sphere of drained time: it flies to target, adds the 10 points a second left is worth and goes
 * back to its pool.
 */
using UnityEngine;

public class TimeSphere : ObjectPoolObj
{
	public Transform target;
	public float speed = 1500;

	protected override void PoolObjUpdate()
	{
		Vector3 pos = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
		transform.position = pos;

		if (pos == target.position)
		{
			ScoreManager.getInstance().addScore(10);
			RemovePoolObject();
		}
	}
}
