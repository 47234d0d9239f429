/*
 * Achievements on Android, through Google Play Games.
 */
using UnityEngine;
using GooglePlayGames;

namespace DataLinks
{
	/// <summary>
	/// Forwards every call to PlayGamesPlatform.Instance as it is, with no sign-in check or
	/// callback of its own.
	/// </summary>
	public class DataLinkAchvModule_GPG : DataLinkAchvModule
	{
		public override void RevealAchievement(string id)
		{
			PlayGamesPlatform.Instance.RevealAchievement(id);
		}

		public override void UnlockAchievement(string id)
		{
			PlayGamesPlatform.Instance.UnlockAchievement(id);
		}

		/// <summary>
		/// SetStepsAtLeast only raises the steps: an achievement that already has more than amount,
		/// say 7 against 5, stays at 7.
		/// </summary>
		public override void SetAchievement(string id, int amount)
		{
			PlayGamesPlatform.Instance.SetStepsAtLeast(id, amount);
		}

		public override void IncrementAchievement(string id, int amount)
		{
			PlayGamesPlatform.Instance.IncrementAchievement(id, amount);
		}

		public override void ShowAchievements()
		{
			PlayGamesPlatform.Instance.ShowAchievementsUI();
		}
	}
}
