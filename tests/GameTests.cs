/*
 * The game scene: matching, the clock, powerups, winning and failing, the pause menu, the quit
 * dialog, and the scores and achievements that go to the online services.
 */
using System.Linq;
using Buttons2D;
using UnityEngine;
using Xunit;

public class GameTests : PlayTest
{
	[Fact]
	public void MatchingPairClearsItAndAddsTen()
	{
		// ToGame seeds the random generator, so each seed gives the same board every run.
		GameBoard board = ToGame(1);
		// Match returns the two tapped cells as { x1, y1, x2, y2 } in board coordinates.
		int[] pair = Match(board);
		Assert.Null(board._gameButterflies[pair[0], pair[1]]);
		Assert.Null(board._gameButterflies[pair[2], pair[3]]);
		Assert.Equal(10, ScoreManager.getInstance().getScore());
		Assert.Equal(10, GameObject.Find("Score").GetComponent<CustomNumberRender>().getScore());
		// The score display has two children, matching the two digits of 10.
		Assert.Equal(2, GameObject.Find("Score").transform.childCount);

		// The pair flies along its line and becomes a butterfly that flies off.
		Assert.Single(Object.FindObjectsOfType<MovingButterfly>());
		// Three seconds later the moving piece has been replaced by a completed butterfly, which
		// is gone after three more.
		Program.Wait(3);
		Assert.Empty(Object.FindObjectsOfType<MovingButterfly>());
		Assert.Single(Object.FindObjectsOfType<ButterflyComplete>());
		Program.Wait(3);
		Assert.Empty(Object.FindObjectsOfType<ButterflyComplete>());
	}

	[Fact]
	public void DifferentKindsOrASecondTapDoNotMatch()
	{
		GameBoard board = ToGame(2);
		int x = 1;
		// The board starts full, so row 0 has no nulls; this walks right to the first cell whose
		// kind differs from the corner's.
		while (board._gameButterflies[x, 0].getButterflyType() == board._gameButterflies[0, 0].getButterflyType())
		{
			x++;
		}
		TapCell(0, 0);
		TapCell(x, 0);
		// A second tap on the same cell neither matches it with itself nor clears anything, so
		// both cells stay and the score stays 0.
		TapCell(x, 0);
		Assert.NotNull(board._gameButterflies[0, 0]);
		Assert.NotNull(board._gameButterflies[x, 0]);
		Assert.Equal(0, ScoreManager.getInstance().getScore());
	}

	[Fact]
	public void ClockRunningOutShowsTheFailPanel()
	{
		GameBoard board = ToGame(3);
		// A new level's clock starts above 170 seconds; setting it to 1 lets it run out inside the
		// 1.5-second wait.
		Assert.True(board.timeLeft > 170);
		board.timeLeft = 1;
		Program.Wait(1.5f);
		Assert.True(board.IsPaused());
		Assert.True(GameObject.Find("FailBackground") != null);
		// On failure Next Level stays locked, while the score can still be submitted.
		Assert.True(Button("NextLevel").locked);
		Assert.False(Button("SubmitScore").locked);
	}

	[Fact]
	public void ShuffleKeepsTheKindsAndRunsOut()
	{
		GameBoard board = ToGame(5);
		int[] kinds = new int[12];
		foreach (Butterfly b in board._gameButterflies)
		{
			// Tallies each kind before shuffling and subtracts after; all zeros mean the shuffle
			// only moved pieces and lost or added none.
			kinds[b.getButterflyType()]++;
		}
		string before = Program.Screen();
		// Four taps use up the stock of three and try once more, leaving a count of 0, a refused
		// usePowerup, a 0 display and a locked button.
		for (int i = 0; i < 4; i++)
		{
			Tap("Shuffle");
		}
		Assert.NotEqual(before, Program.Screen());
		foreach (Butterfly b in board._gameButterflies)
		{
			kinds[b.getButterflyType()]--;
		}
		Assert.All(kinds, k => Assert.Equal(0, k));
		Assert.Equal(0, board.powerups.getPowerupCount("Shuffle"));
		Assert.False(board.powerups.usePowerup("Shuffle"));
		Assert.Equal(0, board.shuffleDisplay.getScore());
		Assert.True(Button("Shuffle").locked);
	}

	[Fact]
	public void WinDrainsTimeIntoScoreRefillsPowerupsAndNextLevelFollowsTheAd()
	{
		GameBoard board = ToGame(6);
		Tap("Shuffle");
		// The clock as it will stand one frame on, in the frame that handles the win key.
		float timeLeft = board.timeLeft - Program.FrameTime;
		Program.Key(KeyCode.LeftControl, KeyCode.W);
		Assert.Contains("id=achievement_first_win", log.Find(l => l.Contains("unlocked=True")));
		Host.RunFrame(10);
		Program.Wait(6);
		Assert.InRange(board.timeLeft, -1, 0);
		// The score is 560 plus 10 for each whole second drained from the clock; for example,
		// 150.4 seconds drained rounds to 150, giving 560 + 1500 = 2060.
		int score = 560 + (int)System.Math.Round(timeLeft - board.timeLeft) * 10;
		Assert.Equal(score, ScoreManager.getInstance().getScore());
		// The win refills Shuffle to 3 after one was used, and ShufflePlusOne shows the refill.
		Assert.Equal(3, board.powerups.getPowerupCount("Shuffle"));
		Assert.Equal(3, board.shuffleDisplay.getScore());
		Assert.True(GameObject.Find("VictoryBackground") != null);
		Assert.True(GameObject.Find("ShufflePlusOne") != null);
		Assert.False(Button("NextLevel").locked);

		Tap("NextLevel");
		// Next Level first tries an interstitial ad; with none to show it logs that and goes
		// straight on to level 2, keeping the score.
		Assert.True(WasLogged("no interstitial to show"));
		Assert.Equal(2, board._levelManager.currentLevel);
		Assert.Equal(score, ScoreManager.getInstance().getScore());
		Assert.False(board.IsPaused());
		Assert.Null(GameObject.Find("Shield"));
		Assert.Null(Button("NextLevel"));
		// A tap on the board after the shield is gone leaves the level unchanged; the new board
		// holds all 112 pieces, 14 by 8.
		Program.Tap(1776, 950);
		Assert.Equal(2, board._levelManager.currentLevel);
		Assert.Equal(112, board._gameButterflies.Cast<Butterfly>().Count(b => b != null));
	}

	[Fact]
	public void TenQuickMatchesUnlockTheStreak()
	{
		GameBoard board = ToGame(7);
		for (int i = 0; i < 10; i++)
		{
			// Ten matches in a row with no waits between them come fast enough for the streak
			// achievement.
			Assert.NotNull(Match(board));
		}
		Assert.True(WasLogged("id=achievement_streak"));
	}

	[Fact]
	public void SubmittingRecordsTheScoreAndKeepsTheBest()
	{
		GameBoard board = ToGame(8);
		Match(board);
		// A tenth of a second left makes the clock run out in the one-second wait, which opens the
		// result panel with Submit Score.
		board.timeLeft = 0.1f;
		Program.Wait(1);
		Tap("SubmitScore");
		Assert.True(WasLogged("score 10 on leaderboard_highscores, best 10"));
		Assert.True(WasLogged("shows leaderboard leaderboard_highscores"));
		Assert.False(Button2DManager.manager.lockInput);
		// Submitting locks the button, so each result is sent once; the second submit of 0 keeps
		// 10 as the best.
		Assert.True(Button("SubmitScore").locked);

		Tap("ResultRestart");
		Assert.Equal(0, ScoreManager.getInstance().getScore());
		board.timeLeft = 0.1f;
		Program.Wait(1);
		Tap("SubmitScore");
		Assert.True(WasLogged("score 0 on leaderboard_highscores, best 10"));
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		GameBoard board = ToGame(9);
		Program.Key(KeyCode.Escape);
		Assert.True(board.IsPaused());
		Assert.NotNull(Button("Resume"));
		Assert.Null(Button("Pause"));
		float time = board.timeLeft;
		Program.Wait(1);
		// The clock does not move while paused.
		Assert.Equal(time, board.timeLeft);
		Program.Key(KeyCode.Escape);
		Assert.False(board.IsPaused());
		Assert.Null(Button("Resume"));
	}

	[Fact]
	public void QuitDialogCancelsOrShowsTheQuitPanel()
	{
		GameBoard board = ToGame(10);
		Tap("Pause");
		Tap("Quit");
		Program.Wait(0.5f);
		Assert.NotNull(Button("QuitYes"));
		float time = board.timeLeft;
		Program.Wait(1);
		Assert.Equal(time, board.timeLeft);
		Tap("QuitNo");
		Program.Wait(0.5f);
		Assert.Null(Button("QuitYes"));
		// The dialog holds the clock, and after No it runs again.
		Assert.True(board.timeLeft < time);

		Tap("Pause");
		Tap("Quit");
		Program.Wait(0.5f);
		Tap("QuitYes");
		Program.Wait(1);
		// Yes ends the game through the fail panel, with the victory screen marked as quitting.
		Assert.True(board.victoryScreen.isQuitting);
		Assert.True(GameObject.Find("FailBackground") != null);
		Assert.Null(Button("QuitYes"));
	}

	[Fact]
	public void RestartAndBackToTheMenu()
	{
		GameBoard board = ToGame(11);
		Match(board);
		Match(board);
		board.timeLeft = 0.1f;
		Program.Wait(1);
		Tap("ResultRestart");
		Assert.Equal(0, ScoreManager.getInstance().getScore());
		// Restart resets the score, goes back to level 1 and refills the board.
		Assert.Equal(1, board._levelManager.currentLevel);
		Assert.False(board.IsPaused());
		Assert.Null(Button("ResultRestart"));
		Assert.Equal(112, board._gameButterflies.Cast<Butterfly>().Count(b => b != null));

		Match(board);
		Tap("Pause");
		Tap("Menu");
		Program.Wait(1);
		Assert.Equal("MainMenu", Host.sceneName);
		// The menu keeps 20 from the two matches before the restart as the best, not the 10 after
		// it.
		Assert.Equal(20, GameObject.Find("Highscore").GetComponent<CustomNumberRender>().getScore());
	}

	[Fact]
	public void CopyGridPutsTheBoardOnTheClipboard()
	{
		GameBoard board = ToGame(12);
		int[] pair = Match(board);
		Tap("Pause");
		Tap("CopyGrid");
		string[] rows = GUIUtility.systemCopyBuffer.Split('\n');
		// Row 1 is the padding row of open cells: 16 entries for 14 columns plus a border column
		// on each side.
		Assert.Equal("{ 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, }, ", rows[1]);
		// The pair's first cell sits on row y + 2, past the first line and the padding row, at
		// character 2 + 3 × (x + 1), past "{ " and the border column; once cleared it reads 1,
		// open.
		Assert.Equal("1, ", rows[pair[1] + 2].Substring(2 + 3 * (pair[0] + 1), 3));
		// 110 cells remain blocked: 112 minus the cleared pair.
		Assert.Equal(110, GUIUtility.systemCopyBuffer.Split("0, ").Length - 1);
	}
}
