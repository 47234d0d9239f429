using UnityEngine;
using System.Collections.Generic;

public class QuitScreen : MonoBehaviour {

	public GameBoard gameBoard;

	// Targeted Alpha
	public float targetAlpha;

	// Targets to fade out/in
	public List<SpriteRenderer> targets;
	bool bFirstDisable;

	// do we want to quit immediately?
	public bool doImmediateQuit;

	// Use this for initialization
	void Start () {
		Hide();
		
		foreach (SpriteRenderer sr in targets) 
		{
			sr.gameObject.SetActive(false);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// set alphas
		for (int i = 0; i < targets.Count; i++) 
		{
			// if we aren't yet meeting the target, update
			if(targets[i].color.a != targetAlpha)
			{
				Color c = targets[i].color;
				c.a = Mathf.MoveTowards(c.a, targetAlpha, Time.deltaTime * 4);
				targets[i].color = c;
			}
		}
		
		// after hidden, disable targets
		if(targets[0].color.a == 0 && bFirstDisable)
		{
			bFirstDisable = false;
			
			foreach (SpriteRenderer sr in targets) 
			{
				sr.gameObject.SetActive(false);
			}
		}
		
	}

	public void Show(bool quitMode = false)
	{
		if(gameBoard._butterflyHolder)
			gameBoard._butterflyHolder.SetActive(false);

		// Enable quit screen
		foreach (SpriteRenderer sr in targets) 
		{
			sr.gameObject.SetActive(true);
		}

		// quit fast?
		doImmediateQuit = quitMode;
		
		// for fade in
		targetAlpha = 1;
	}
	
	public void Hide()
	{
		if(gameBoard._butterflyHolder)
			gameBoard._butterflyHolder.SetActive(true);

		// for fade out
		targetAlpha = 0;
		bFirstDisable = true;
	}
}
