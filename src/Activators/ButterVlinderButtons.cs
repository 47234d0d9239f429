/*
 * Routes in-game button presses, identified by an activation index, to the game board, the powerup
 * counters, the quit screen and ad interstitials. OnActivate switches on the index. Several cases
 * pass StartLevel, RestartGame or TransitionToMenu as callbacks to ShowIntersitial, so that work
 * runs later. The powerupCounts list is used by position: entry 0 shows Shuffle and entry 1 shows
 * Hint. The parent of each entry holds the Button2D that gets locked or unlocked. Complete is
 * called after every case, unknown indexes included.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Activators
{
	public class ButterVlinderButtons : Activator
	{
		public GameBoard _gameBoard;
		public PowerupManager _powerups;
		public List<CustomNumberRender> powerupCounts;
		public Transform transitionScreen;
		public QuitScreen quitScreen;
		
		protected override void OnActivate (int activationIndex)
		{
			switch(activationIndex)
			{
				case 0:
					// Shuffle is refused while a hint is on the board. The count label and the
					// lock only update when usePowerup succeeds.
					if(_gameBoard  && _gameBoard.hint == null)
					{
						if(_powerups.usePowerup("Shuffle"))
						{
							_gameBoard.Shuffle();
							powerupCounts[0].setScore(_powerups.getPowerupCount("Shuffle"));
							
							if(_powerups.getPowerupCount("Shuffle") == 0)
							{
								powerupCounts[0].transform.parent.GetComponent<Buttons2D.Button2D>().locked = true;
							}
						}
					}
					break;
				case 1:
					// A Hint powerup is spent only when Hint() returns true, but the label is
					// refreshed and the lock is checked either way.
					if(_gameBoard && _gameBoard.hint == null && _powerups.hasPowerup("Hint"))
					{
						if(_gameBoard.Hint())
						{
							_powerups.usePowerup("Hint");
						}
						
						powerupCounts[1].setScore(_powerups.getPowerupCount("Hint"));
							
						if(_powerups.getPowerupCount("Hint") == 0)
						{
							powerupCounts[1].transform.parent.GetComponent<Buttons2D.Button2D>().locked = true;
						}
					}
					break;
				case 2:
					if(_gameBoard)
					{
						_gameBoard.Pause(false);
					}
					break;
				case 3:
					if(_gameBoard)
					{
						_gameBoard.Unpause(false);
					}
					break;
				case 4:
					DataLinks.DataLink.ads.ShowIntersitial(StartLevel);
					break;
				case 5:
					_gameBoard.Unpause(false);
					quitScreen.Show(false);
					break;
				case 6:
					// Builds a text array literal of the path grid, with rows taken by y and
					// columns by x. It writes 0 for zero cells and 1 for any other value, then
					// copies the text to the clipboard through TextEditor. For a grid 2 wide and 1
					// tall holding 0 and 5, the row reads "{ 0, 1, }, ".
					byte[,] grid = _gameBoard.gridToPathGrid();
					
					string str = "{\n";
					
					for(int y = 0; y <= grid.GetUpperBound(1); y++)
					{
						str += "{ ";
						for(int x = 0; x <= grid.GetUpperBound(0); x++)
						{
							str += (grid[x,y] == 0) ? "0, " : "1, ";
							
						}
						str += "}, \n";
					}
					
					str += "}";
					
					TextEditor te = new TextEditor();
					te.content = new GUIContent(str);
					te.SelectAll();
					te.Copy();
					break;
				case 7:
					break;
				case 8:
					DataLinks.DataLink.ads.ShowIntersitial(RestartGame);
					break;
				case 9:
					// With doImmediateQuit set, the level-quit victory screen is skipped and play
					// goes straight to the menu after the interstitial.
					if(quitScreen.doImmediateQuit)
					{
						DataLinks.DataLink.ads.ShowIntersitial(TransitionToMenu);
					}
					else
					{
						_gameBoard.Pause(true);
						quitScreen.Hide();
						_gameBoard.victoryScreen.LevelQuit();
					}
					
					break;
				case 10:
					quitScreen.Hide();
					break;
				case 11:
					DataLinks.DataLink.ads.ShowIntersitial(TransitionToMenu);
					break;
				default:
					Debug.Log("Unknown activationIndex in ButterVlinderButtons script.");
					break;
			}
			
			Complete();
		}
		
		protected void StartLevel()
		{
			_gameBoard.StartLevel();
		}
		
		protected void RestartGame()
		{
			// Resets to level 0 and score 0, and hides the victory screen. It restores both
			// powerups to 3 and unlocks their buttons, because cases 0 and 1 may have locked them
			// at zero.
			_gameBoard._levelManager.StartLevel(0);
			ScoreManager.getInstance().setScore(0);
			_gameBoard.Unpause(true);
			_gameBoard.victoryScreen.Winning = false;
			_gameBoard.victoryScreen.levelFinished.activationIndex = 0;
			_gameBoard.victoryScreen.levelFinished.Activate(null);
			_gameBoard.victoryScreen.targetAlpha = 0f;
			
			powerupCounts[0].setScore(_powerups.setPowerupCount("Shuffle", 3));
			powerupCounts[1].setScore(_powerups.setPowerupCount("Hint", 3));
			
			powerupCounts[0].transform.parent.GetComponent<Buttons2D.Button2D>().locked = false;
			powerupCounts[1].transform.parent.GetComponent<Buttons2D.Button2D>().locked = false;
		}
		
		protected void TransitionToMenu()
		{	
			// Every CustomNumberRender in the scene is unsubscribed before the transition screen
			// that targets 1 is spawned.
			CustomNumberRender[] cnrs = (CustomNumberRender[])GameObject.FindObjectsOfType(typeof(CustomNumberRender));
			for(int i  = 0; i < cnrs.Length; i++)
			{
				cnrs[i].Unsubscribe();
			}
			
			Transform newTransition =  Instantiate(transitionScreen, new Vector3(960, 720, 0), Quaternion.identity) as Transform;
			newTransition.GetComponent<Transition>().TransitionTo = 1;
		}
		
		protected override void OnComplete ()
		{
			
		}
		
		protected override void OnCancel ()
		{
			
		}	
	}
}
