/*
 * Lets other components trigger victoryScreen.LevelFinished through this object.
 */
using UnityEngine;

public class ProxyMove : MonoBehaviour {

	public VictoryScreen victoryScreen;

	public void ShowVictoryScreen()
	{
		victoryScreen.LevelFinished();
	}
}
