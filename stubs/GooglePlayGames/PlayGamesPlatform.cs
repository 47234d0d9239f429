/*
 * Stand-in for the Google Play Games service (outside code). The local player always passes
 * sign-in; achievements are kept as BasicApi.Achievement and each change is logged; each leaderboard
 * keeps its best score; the calls that would show the service's screens are logged. Nothing is
 * done before sign-in.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static PlayGamesPlatform instance;

		protected bool authenticated;
		protected Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();
		protected Dictionary<string, long> bestScores = new Dictionary<string, long>();

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new PlayGamesPlatform();
				}
				return instance;
			}
		}

		public bool IsAuthenticated()
		{
			return authenticated;
		}

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("Google Play Games: signed in as the local player");
			// The callback runs at once, inside Authenticate, whereas the real sign-in calls back
			// later.
			callback(true);
		}

		public void RevealAchievement(string id)
		{
			Change(id, a => a.IsRevealed = true);
		}

		public void UnlockAchievement(string id)
		{
			Change(id, a => a.IsRevealed = a.IsUnlocked = true);
		}

		public void SetStepsAtLeast(string id, int steps)
		{
			Change(id, a => a.CurrentSteps = Math.Max(a.CurrentSteps, steps));
		}

		public void IncrementAchievement(string id, int steps)
		{
			// Steps grow without limit here and never unlock the achievement, unlike Google Play
			// Games, which unlocks it when its total steps are reached.
			Change(id, a => a.CurrentSteps += steps);
		}

		protected void Change(string id, Action<Achievement> change)
		{
			if (!authenticated)
			{
				return;
			}
			Achievement achievement;
			if (!achievements.TryGetValue(id, out achievement))
			{
				achievement = new Achievement();
				achievement.Id = id;
				achievements[id] = achievement;
			}
			change(achievement);
			Debug.Log("Google Play Games: " + achievement);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!authenticated)
			{
				callback(false);
				return;
			}
			long best;
			if (!bestScores.TryGetValue(board, out best) || score > best)
			{
				bestScores[board] = best = score;
			}
			Debug.Log("Google Play Games: score " + score + " on " + board + ", best " + best);
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Google Play Games: shows the achievements");
		}

		public void ShowLeaderboardUI(string board)
		{
			Debug.Log("Google Play Games: shows leaderboard " + board);
		}
	}
}
