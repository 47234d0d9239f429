/*
 * The publisher's links for this game; instance is set while one is in the scene.
 */
using UnityEngine;

public class TelroNorGame : MonoBehaviour
{
	public static TelroNorGame instance;

	public string Homepage_URL;
	public string MoreGames_URL;
	public string Highscore_URL;
	public string Category_URL;
	public string Tag_URL;
	public string Playstore_URL;
	public string Appstore_URL;
	public string Facebook_URL;
	public string Twitter_URL;
	public string Walkthrough_URL;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
