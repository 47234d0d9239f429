/*
 * Base of the tests: each starts the example afresh, keeps what is logged and fails if a script
 * threw; helpers tap buttons by name and cells of the board.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Algorithms;
using Buttons2D;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class PlayTest : IDisposable
{
	protected readonly List<string> log = new List<string>();
	readonly List<string> exceptions = new List<string>();

	// Each test is a new run of the game: what a run keeps in statics starts afresh.
	protected PlayTest()
	{
		typeof(GPGAuthMainMenu).GetField("attempted", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		typeof(PlayGamesPlatform).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		typeof(ScoreManager).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		Application.logMessageReceived += Logged;
		Program.Start();
	}

	public void Dispose()
	{
		Application.logMessageReceived -= Logged;
		Assert.Empty(exceptions);
	}

	void Logged(string text, string stackTrace, LogType type)
	{
		log.Add(text);
		if (type == LogType.Exception)
		{
			exceptions.Add(text);
		}
	}

	protected bool WasLogged(string part)
	{
		return log.Exists(l => l.Contains(part));
	}

	protected static void ToMenu()
	{
		Program.Wait(7);
		Assert.Equal("MainMenu", Host.sceneName);
	}

	protected static GameBoard ToGame(int seed)
	{
		ToMenu();
		UnityEngine.Random.InitState(seed);
		Tap("Play");
		Program.Wait(1);
		Assert.Equal("Game", Host.sceneName);
		return GameBoard.instance;
	}

	protected static Button2D Button(string name)
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<Button2D>(), b => b.name == name);
	}

	protected static void Tap(string button)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(Button(button).transform.position);
		Program.Tap(p.x, p.y);
	}

	protected static void TapCell(int x, int y)
	{
		Program.Tap(288 + 96 * x + 48, 1104 - 96 * y - 48);
	}

	// Taps a pair that can be joined (with the path finder's rule) and returns it, or null.
	protected static int[] Match(GameBoard board)
	{
		for (int i = 0; i < board.TILES_WIDTH * board.TILES_HEIGHT; i++)
		{
			for (int j = i + 1; j < board.TILES_WIDTH * board.TILES_HEIGHT; j++)
			{
				Butterfly a = board._gameButterflies[i % 14, i / 14];
				Butterfly b = board._gameButterflies[j % 14, j / 14];
				if (a != null && b != null && a.getButterflyType() == b.getButterflyType())
				{
					PathFinder.getInstance().Initialize(board.gridToPathGrid());
					if (PathFinder.getInstance().FindPath(new Vector2(i % 14 + 1, i / 14 + 1), new Vector2(j % 14 + 1, j / 14 + 1)) != null)
					{
						TapCell(i % 14, i / 14);
						TapCell(j % 14, j / 14);
						return new[] { i % 14, i / 14, j % 14, j / 14 };
					}
				}
			}
		}
		return null;
	}
}
