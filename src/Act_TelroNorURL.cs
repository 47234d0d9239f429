/*
 * Opens a web link chosen by Type when activated. The URL comes from TelroNorGame.instance or, if
 * that is null, from Fallback_Url, and Complete is called afterwards.
 */
using Activators;
using UnityEngine;

public class Act_TelroNorURL : Activator
{
	public enum TalsaToButtonTypes
	{
		Homepage,
		More_Games,
		Highscore,
		Category,
		Tag,
		Playstore,
		Appstore,
		Facebook,
		Twitter,
		Walkthrough
	}

	public TalsaToButtonTypes Type;

	public string Fallback_Url;

	protected override void OnActivate(int activationIndex)
	{
		// Without a TelroNorGame instance, Type is ignored and only Fallback_Url is opened.
		if (TelroNorGame.instance == null)
		{
			WebURL.instance.OpenURL(Fallback_Url);
		}
		else
		{
			switch (Type)
			{
			case TalsaToButtonTypes.Homepage:
				WebURL.instance.OpenURL(TelroNorGame.instance.Homepage_URL);
				break;
			case TalsaToButtonTypes.More_Games:
				WebURL.instance.OpenURL(TelroNorGame.instance.MoreGames_URL);
				break;
			case TalsaToButtonTypes.Highscore:
				WebURL.instance.OpenURL(TelroNorGame.instance.Highscore_URL);
				break;
			case TalsaToButtonTypes.Category:
				// The activation index fills the placeholder, so index 7 turns [CAT_ID] into 7;
				// Tag does the same with [TAG_ID].
				WebURL.instance.OpenURL(TelroNorGame.instance.Category_URL.Replace("[CAT_ID]", activationIndex.ToString()));
				break;
			case TalsaToButtonTypes.Tag:
				WebURL.instance.OpenURL(TelroNorGame.instance.Tag_URL.Replace("[TAG_ID]", activationIndex.ToString()));
				break;
			case TalsaToButtonTypes.Playstore:
				WebURL.instance.OpenURL(TelroNorGame.instance.Playstore_URL);
				break;
			case TalsaToButtonTypes.Appstore:
				WebURL.instance.OpenURL(TelroNorGame.instance.Appstore_URL);
				break;
			case TalsaToButtonTypes.Facebook:
				WebURL.instance.OpenURL(TelroNorGame.instance.Facebook_URL);
				break;
			case TalsaToButtonTypes.Twitter:
				WebURL.instance.OpenURL(TelroNorGame.instance.Twitter_URL);
				break;
			case TalsaToButtonTypes.Walkthrough:
				WebURL.instance.OpenURL(TelroNorGame.instance.Walkthrough_URL);
				break;
			// Only reachable for a Type value outside the declared members; it only logs.
			default:
				Debug.Log("What kind of url is that O-o. I DON'T KNOW! CALL THE COPS! CALL THE MILITARY!! CALL THE PRESIDEEENT!!!");
				break;
			}
		}
		// Reached on every path, including the fallback and the unknown-Type case.
		Complete();
	}

	protected override void OnComplete()
	{
	}

	protected override void OnCancel()
	{
	}
}
