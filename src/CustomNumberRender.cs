/*
 * Draws an integer as a row of child sprites, one per decimal digit, spaced by character_width and
 * optionally centred. Start either follows ScoreManager's score or highscore through its change
 * events or shows the preset _score. Unsubscribe removes the same handler that Start added.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomNumberRender : MonoBehaviour {
	public List<Sprite> sprites;	// List of sprites (character images)
	public int character_width; 	// spacing between characters

	public int _score;
	public bool _indicatesScore;
	public bool _indicatesHighscore;
	public bool alignMid;


	void Start () 
	{
		if(_indicatesScore)
		{
			setScore(ScoreManager.getInstance().getScore());
			ScoreManager.getInstance().OnChange += setScore;
		}
		else if(_indicatesHighscore)
		{
			setScore(ScoreManager.getInstance().getHighscore());
			ScoreManager.getInstance().OnHighscoreChange += setScore;
		}
		else
			setScore(_score);
	}

	public void Unsubscribe()
	{
		if(_indicatesScore)
			ScoreManager.getInstance().OnChange -= setScore;
		else if (_indicatesHighscore)
			ScoreManager.getInstance().OnHighscoreChange -= setScore;
		
	}

	public void setScore(int score)
	{
		_score = score;
		// Clears the previous digits, since each setScore call builds a fresh row.
		DestroyChildren ();

		
		List<GameObject> gameObj = new List<GameObject>();
		
		// dump string into char array
		string score_as_text = _score.ToString ();
		int num_char = 0;
		foreach (char c in score_as_text)
		{
			// make a GameObject with a Sprite renderer
			GameObject go = new GameObject();
			var r = go.AddComponent<SpriteRenderer>();
			// c - 48 turns '0'..'9' into indexes 0..9, so sprites needs ten digit images ordered
			// from zero to nine.
			r.sprite = sprites[c - 48];

			// parent to this class
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(character_width * num_char++, 0, 0);
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;

			gameObj.Add(go);
		}

		// calculate midpoint and alter the emplacement of the score
		if (alignMid)
		{
			for (int i = 0; i < gameObj.Count; i++)
			{
				Vector3 adjustment = gameObj[i].transform.localPosition;
				// Each digit moves left by half the row span; three digits at width 20 sit at 0,
				// 20, 40 and shift by 20 to -20, 0, 20.
				adjustment.x -= character_width * (num_char - 1) / 2f;
				gameObj[i].transform.localPosition = adjustment;
			}
		}
	}

	public int getScore()
	{
		return _score;
	}

	public void DestroyChildren()
	{
		int childrenCnt = transform.childCount;
		for (int i = childrenCnt - 1; i >= 0; i--)
		{
			Destroy(transform.GetChild(i).gameObject);
		}
	}
}
