/*
 * Opens web links; its instance is always there.
 */
using UnityEngine;

public class WebURL
{
	public static readonly WebURL instance = new WebURL();

	public void OpenURL(string url)
	{
		Application.OpenURL(url);
	}
}
