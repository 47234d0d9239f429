/*
 * The screen between scenes: after transitionTime it loads the scene TransitionTo.
 */
using UnityEngine;

public class Transition : MonoBehaviour
{
	public int TransitionTo;
	public float transitionTime = 0.5f;

	void Update()
	{
		if (transitionTime > 0)
		{
			transitionTime -= Time.deltaTime;
			if (transitionTime <= 0)
			{
				Application.LoadLevel(TransitionTo);
			}
		}
	}
}
