/*
 * Submits scores to a leaderboard and shows it, through Google Play Games.
 */
using UnityEngine;
using GooglePlayGames;

namespace DataLinks
{
	public class DataLinkLeaderboards : MonoBehaviour
	{
		// True when the score was handed to the service; onSubmit is called either way.
		public bool SubmitScore(DataLinkLB leaderboard, int score, BaseDelegate onSubmit)
		{
			if (!PlayGamesPlatform.Instance.IsAuthenticated())
			{
				onSubmit();
				return false;
			}

			PlayGamesPlatform.Instance.ReportScore(score, leaderboard.GetLeaderboardID(), success => onSubmit());
			return true;
		}

		public void ShowLeaderboard(DataLinkLB leaderboard)
		{
			PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboard.GetLeaderboardID());
		}
	}
}
