/*
 * Enums for status bar behaviour, click error kinds and level types.
 */
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}

	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}

    /// <summary>
    /// Members are numbered from 1, so default(CBLevelType), which is 0, matches no named member.
    /// </summary>
    public enum CBLevelType {
	    HIGHEST_LEVEL_REACHED = 1, CURRENT_AREA = 2, CHARACTER_LEVEL = 3, OTHER_SEQUENTIAL = 4, OTHER_NONSEQUENTIAL = 5
    } ;
}
