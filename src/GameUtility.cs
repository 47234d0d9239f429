/*
 * Static helpers that format seconds as clock text, classify the running platform and test
 * layer-mask membership.
 */
using UnityEngine;

public class GameUtility
{
	// Truncate time measured in seconds to minutes and seconds string text, "52" to "00:52"
	public static string TimeString(float time, bool twoDigitMinutes = true)
	{
		// Split to minutes and seconds
		int minutes = (int)(time / 60);
		// Seconds left after the whole minutes, truncated: 125.7 gives 2 minutes and 5 seconds,
		// shown as "02:05".
		int seconds = (int)(time - minutes * 60);
		
		// Setup string form for minutes
		string minutesStr = minutes + string.Empty;
		
		// Minutes of 100 or more keep all their digits, and only values below 10 are padded.
		if(twoDigitMinutes && minutes < 10)
		{
			minutesStr = '0' + minutesStr;
		}
		
		// Setup string form for seconds
		string secondsStr = seconds + string.Empty;
		
		if(seconds < 10)
		{
			secondsStr = '0' + secondsStr;
		}
		
		return minutesStr + ':' + secondsStr;
	}
	
	
	public static PlatformType GetPlatform()
	{
		// Editors count as PC alongside desktop and web players, and anything not listed in either
		// branch yields Unknown.
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.LinuxPlayer)
		{
			return PlatformType.PC;
		}else if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.BlackBerryPlayer || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return PlatformType.Mobile;
		}
		
		return PlatformType.Unknown;
	}
	
	public static bool IsInLayerMask(GameObject obj, LayerMask mask) {
        // A layer is in the mask when the bit at its index is set, so layer 3 tests the bit with
        // value 8.
        return ((mask.value & (1 << obj.layer)) > 0);
    }
	
	public static SubPlatformType GetSubPlatform()
	{
		// Unlike GetPlatform, web players get their own Web value and BlackBerry falls through to
		// Unknown.
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer)
		{
			return SubPlatformType.PC;
		}else if(Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
		{
			return SubPlatformType.Web;
		}else if(Application.platform == RuntimePlatform.Android)
		{
			return SubPlatformType.Android;
		}else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return SubPlatformType.iOS;
		}
		
		return SubPlatformType.Unknown;
	}
	
	
}
