/*
 * Base of a platform's achievement service.
 */
using UnityEngine;

namespace DataLinks
{
	/// <summary>
	/// A subclass binds these calls to one service; each takes that service's achievement id, and
	/// the two with an amount work on an incremental achievement's steps.
	/// </summary>
	public abstract class DataLinkAchvModule : MonoBehaviour
	{
		public abstract void RevealAchievement(string id);
		public abstract void UnlockAchievement(string id);
		public abstract void SetAchievement(string id, int amount);
		public abstract void IncrementAchievement(string id, int amount);
		public abstract void ShowAchievements();
	}
}
