/*
 * Plain data holder for one achievement's state, with string fields defaulting to empty rather
 * than null.
 */
namespace GooglePlayGames.BasicApi
{
	public class Achievement
	{
		public bool IsIncremental;

		public bool IsRevealed;

		public bool IsUnlocked;

		public int CurrentSteps;

		public int TotalSteps;

		public string Id = string.Empty;

		public string Description = string.Empty;

		public string Name = string.Empty;

		public override string ToString ()
		{
			// Incremental achievements print as INCREMENTAL and all others as STANDARD, and steps
			// print as current/total.
			return string.Format ("[Achievement] id={0}, name={1}, desc={2}, type={3}, " +
				" revealed={4}, unlocked={5}, steps={6}/{7}",
				Id, Name, Description, IsIncremental ? "INCREMENTAL" : "STANDARD",
				IsRevealed, IsUnlocked, CurrentSteps, TotalSteps);
		}
	}
}
