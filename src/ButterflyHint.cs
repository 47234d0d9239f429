/*
 * Animates two butterflies until AnimTimeLeft runs out, then clears the board's hint reference,
 * resets both to their first frame and destroys itself.
 */
using UnityEngine;

public class ButterflyHint : MonoBehaviour {

	public Butterfly butterfly1;
	public Butterfly butterfly2;

	public float AnimTimeLeft = 10.0f;
	
	
	// Update is called once per frame
	void Update () {

		AnimTimeLeft -= Time.deltaTime;

		if(AnimTimeLeft >= 0)
		{
			butterfly1.RenderAnimationFrame();
			butterfly2.RenderAnimationFrame();
		}
		else
		{
			GameBoard.instance.hint = null;
			DestroyHint();


		}
	}
	public void DestroyHint()
	{
		// A negative time marks the hint as expired, so Update no longer animates while Destroy
		// waits for frame end.
		AnimTimeLeft = -1.0f;
		
		butterfly1.ResetAnimation();
		butterfly2.ResetAnimation();
		
		Destroy(gameObject);
	}
}
