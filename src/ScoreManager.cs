/*
 * The score and the best score of the run, one per run; OnChange and OnHighscoreChange tell the
 * displays.
 */
using UnityEngine;

public class ScoreManager
{
	protected static ScoreManager instance;

	protected int score;
	protected int highscore;

	public event BaseIntDelegate OnChange;
	public event BaseIntDelegate OnHighscoreChange;

	public static ScoreManager getInstance()
	{
		if (instance == null)
		{
			instance = new ScoreManager();
		}
		return instance;
	}

	public void setScore(int score)
	{
		this.score = score;
		if (OnChange != null)
		{
			OnChange(score);
		}

		if (score > highscore)
		{
			highscore = score;
			if (OnHighscoreChange != null)
			{
				OnHighscoreChange(highscore);
			}
		}
	}

	public void addScore(int amount)
	{
		setScore(score + amount);
	}

	public int getScore()
	{
		return score;
	}

	public int getHighscore()
	{
		return highscore;
	}
}
