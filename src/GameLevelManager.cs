/*
 * Sets up each level on the GameBoard attached to the same object: picks a preset, chooses which
 * butterfly types appear, sets the clock and has the board refill its grid. _currentLevel holds
 * the played index plus one, so the parameterless StartLevel advances to the next level.
 */
using UnityEngine;
using System.Collections.Generic;
using Buttons2D;
using DataLinks;

public class GameLevelManager : MonoBehaviour 
{
	private GameBoard _gameBoard;
    public Button2D submitScoreButton;
	public List<GameLevel> levelPresets;

	private int _currentLevel;
	public int currentLevel
	{
		get{ return _currentLevel; }
	}
	public CustomNumberRender levelNum;
	public GameObject shield;

	private void Start()
	{
		_currentLevel = 1;
	}

	public void StartLevel(int level)
	{
		submitScoreButton.UnlockButton();
		if (shield != null)
		{
			shield.SetActive(false);
		}
		if (_gameBoard == null)
		{
			_gameBoard = GetComponent<GameBoard>();
		}
		_currentLevel = level+1;
		levelNum.setScore(_currentLevel);
		GameLevel currentLevel = levelPresets[Mathf.Clamp(level, 0, levelPresets.Count-1)];

		List<int> indexArray = new List<int>();
		for (int i = 0; i < _gameBoard.butterflyTypes.Count; i ++)
		{
			indexArray.Add(i);
		}

		// Random types are removed until butterflyCount remain; if the preset asks for at least as
		// many types as exist, all are kept.
		for (int i = 0; i < _gameBoard.butterflyTypes.Count-currentLevel.butterflyCount; i ++)
		{
			indexArray.RemoveAt(Random.Range(0, indexArray.Count));
		}

		// Past the last preset, the last one is reused with 10 s less per extra level; with 5
		// presets, index 6 gets its time minus 20.
		float tempTime = currentLevel.timePerLevel;
		if (level >= levelPresets.Count)
		{
			tempTime -= (level - levelPresets.Count + 1) * 10;
		}

		_gameBoard.timeLeft = tempTime;
		_gameBoard.timePerRound = tempTime;

		_gameBoard.CreateButterflies(indexArray);
	}

	public void StartLevel()
	{
		StartLevel(_currentLevel);
	}
}
