/*
 * Counts the powerups left by name ("Hint", "Shuffle"); each starts at startCount.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerupManager : MonoBehaviour
{
	public int startCount = 3;

	protected Dictionary<string, int> counts = new Dictionary<string, int>();

	/// <summary>
	/// A name never set reports startCount without storing it, so with startCount 3 an unused
	/// "Hint" gives 3, and a changed startCount still applies to it.
	/// </summary>
	public int getPowerupCount(string powerup)
	{
		int count;
		if (!counts.TryGetValue(powerup, out count))
		{
			count = startCount;
		}
		return count;
	}

	public bool hasPowerup(string powerup)
	{
		return getPowerupCount(powerup) > 0;
	}

	/// <summary>
	/// Returns false and stores nothing when none are left; the first use of "Hint" with startCount
	/// 3 stores 2.
	/// </summary>
	public bool usePowerup(string powerup)
	{
		if (!hasPowerup(powerup))
		{
			return false;
		}
		counts[powerup] = getPowerupCount(powerup) - 1;
		return true;
	}

	public void addPowerup(string powerup)
	{
		counts[powerup] = getPowerupCount(powerup) + 1;
	}

	/// <summary>
	/// No range check: a count of 0 or less makes hasPowerup false, and addPowerup counts up from
	/// it.
	/// </summary>
	public int setPowerupCount(string powerup, int count)
	{
		counts[powerup] = count;
		return count;
	}
}
