/*
 * Submits the current score to a leaderboard when the button is released, once the data link has
 * initialized. Button input is locked for all buttons from the click until OnSubmit runs. On
 * mobile, the leaderboard is shown after the score is submitted.
 */
using UnityEngine;

public class BR_SubmitScore : Buttons2D.Button2DResponse
{
	public DataLinks.DataLinkLB leaderboard;
	protected bool submitted;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public override void OnLeftClickUp()
	{
		Buttons2D.Button2DManager.LockInput();
		
		DataLinks.DataLink.Initialize(OnAuthenticateReady);
	}
	
	protected void OnAuthenticateReady()
	{
		// The button is locked only if SubmitScore returns true.
		if(DataLinks.DataLink.leaderboards.SubmitScore(leaderboard, ScoreManager.getInstance().getScore(), OnSubmit))
		{
			button.locked = true;
		}
	}
	
	protected void OnSubmit()
	{
		if(GameUtility.GetPlatform() == PlatformType.Mobile)
		{
			DataLinks.DataLink.leaderboards.ShowLeaderboard(leaderboard);
		}
		
		Buttons2D.Button2DManager.UnlockInput();
	}
}
