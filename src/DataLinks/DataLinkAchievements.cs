/*
 * Forwards achievement calls to one platform module, chosen by DataLink.GetPlatformModule from the
 * web, Android and iOS modules when SetupAchievements runs. Each call passes the ID from
 * GetAchievementID. Until setup picks a module, or if none is returned, every call does nothing.
 */
using UnityEngine;

namespace DataLinks {
	public class DataLinkAchievements : MonoBehaviour {

		[SerializeField]
		protected DataLinkAchvModule webModule = null;
		[SerializeField]
		protected DataLinkAchvModule androidModule = null;
		[SerializeField]
		protected DataLinkAchvModule iOSModule = null;
		protected DataLinkAchvModule activeModule = null;

		/// <summary>
		/// Must run before the other methods have any effect, and calling it again picks the module
		/// afresh.
		/// </summary>
		public void SetupAchievements () {
			activeModule = DataLink.GetPlatformModule<DataLinkAchvModule>(webModule, androidModule, iOSModule);
		}

		public void RevealAchievement (DataLinkAchv achievement) {
			if (activeModule != null) { activeModule.RevealAchievement(achievement.GetAchievementID()); }
		}

		public void UnlockAchievement (DataLinkAchv achievement) {
			if (activeModule != null) { activeModule.UnlockAchievement(achievement.GetAchievementID()); }
		}

		public void SetAchievement (DataLinkAchv achievement, int amount) {
			if (activeModule != null) { activeModule.SetAchievement(achievement.GetAchievementID(), amount); }
		}

		public void IncrementAchievement (DataLinkAchv achievement, int amount) {
			if (activeModule != null) { activeModule.IncrementAchievement(achievement.GetAchievementID(), amount); }
		}

		public void ShowAchievements () {
			if (activeModule != null) { activeModule.ShowAchievements(); }
		}
	}
}
