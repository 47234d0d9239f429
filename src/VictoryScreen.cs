using UnityEngine;

public class VictoryScreen : MonoBehaviour {

	// for the level complete shields
	public Activators.Activation levelFinished;
	public Buttons2D.Button2D nextLevelButton;
	public Buttons2D.Button2D submitScore;
	public bool isQuitting;
	
	// Background
	public SpriteRenderer grayBackground;

	public GameBoard gameBoard;
	
	// Winning
	public bool Winning;
	public float targetAlpha;

	public Animator _levelWinAnim;

	// time and score stuff
	public float drainTimeStep;

	// time until the next unit of time is drained
	protected float drainTimeStepping = 0;
	public GameObject shields;

    public GameObject victoryBackground;
    public GameObject failBackground;
    public SpriteRenderer _titleRenderer;
    public Sprite GameWin;
    public Sprite GameLoss;

	public GameObject hintIncreaseDisplay;
	public GameObject shuffleIncreaseDisplay;

	public ObjectPool timeSpherePool;

	// after time display is empty, double check and show victory
	public float timeNomdDoneTime = 0;
	protected float timeNomdTimer = 0;

	/// <summary>
	/// Starts the level win.
	/// </summary>
	public void StartLevelWin()
	{
		Winning = true;

		if (shields != null)
		{
			shields.SetActive(true);
		}
	}

	/// <summary>
	/// deploys the shields
	/// </summary>
	/// <param name="activator">Activator.</param>
	public void LevelWin(Activators.Activator activator)
	{
		// Level is over, deploy the shield.
		if (shields != null)
		{
			shields.SetActive(true);
		}
	}
	public void LevelLoss(Activators.Activator activator)
	{
		if (shields != null)
		{
			shields.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update () {
		if(Winning)
		{
			// drain time
			if(gameBoard.timeLeft > 0)
			{
				drainTimeStepping -= Time.deltaTime;
				while(drainTimeStepping < 0 && gameBoard.timeLeft > 0)
				{
					// after step, reset the period until the next drain
					drainTimeStepping += drainTimeStep;
					
					// remove a unit of time
					gameBoard.timeLeft --;

					// meter width
					float w = gameBoard.timeLeft / gameBoard.timePerRound;
					w = Mathf.Clamp(w, 0, 1);
					gameBoard.timeLeftSprite.material.SetFloat ("_Width", w);

					// update time hand
					gameBoard.UpdateTimePoint(w);

					// flying blue spheres for draining time
					Vector3 psp = gameBoard.timePoint.position;
					psp.x -= 48;
					var sp = (TimeSphere) timeSpherePool.PullAndPlacePoolObject(psp);
					sp.target = gameBoard.scorePoint;

					// if finished wait before showing victory
					if(gameBoard.timeLeft <= 0)
					{
						timeNomdTimer = timeNomdDoneTime;
					}
				}
			}

			// countdown timer
			if(timeNomdTimer > 0)
			{
				timeNomdTimer -= Time.deltaTime;

				if(timeNomdTimer <= 0)
				{
					Winning = false;

                    // Activate the victory panel
                    _levelWinAnim.gameObject.SetActive(true);
                    // Play the activation animation
                    _levelWinAnim.Play("VictoryGame");

					hintIncreaseDisplay.SetActive(gameBoard.hintIncreased);
					shuffleIncreaseDisplay.SetActive(gameBoard.shuffleIncreased);
				}
			}
		}

		if(grayBackground.color.a != targetAlpha)
		{
			Color c = grayBackground.color;
			c.a = Mathf.MoveTowards(c.a, targetAlpha, Time.deltaTime);
			grayBackground.color = c;
		}
		
	}
	public void HideVictory()
	{
		// Deactivate the victory panel
		_levelWinAnim.gameObject.SetActive(false);
	}

	/// <summary>
	/// shows the victory backgrounds, deploys the shields and unlocks the buttons
	/// </summary>
	public void LevelFinished()
	{
        this.victoryBackground.SetActive(true);
        this.failBackground.SetActive(false);
        this._titleRenderer.enabled = false;

		levelFinished.activationIndex = 1;
		levelFinished.Activate(LevelWin);

		// activate the nextLevelButton
        this.nextLevelButton.locked = false;

		if (submitScore != null)
        {
			submitScore.locked = false;
        }

        this.targetAlpha = 1;
        this.isQuitting = false;
    }

    public void LevelFailed()
    {
        this.victoryBackground.SetActive(false);
        this.failBackground.SetActive(true);
        this._titleRenderer.enabled = true;
        this._titleRenderer.sprite = GameLoss;


        levelFinished.activationIndex = 1;
        levelFinished.Activate(LevelLoss);

        // lock the nextLevelButton
        this.nextLevelButton.locked = true;

		if (submitScore != null)
        {
			submitScore.locked = false;
        }

        this.targetAlpha = 1;
        this.isQuitting = false;
    }

    public void LevelQuit()
    {
        this.victoryBackground.SetActive(false);
        this.failBackground.SetActive(true);
        this._titleRenderer.enabled = true;
        this._titleRenderer.sprite = GameLoss;


        levelFinished.activationIndex = 1;
        levelFinished.Activate(LevelLoss);

        // lock the nextLevelButton
        this.nextLevelButton.locked = true;

		if (submitScore != null)
        {
			submitScore.locked = false;
        }

        this.targetAlpha = 1;
        this.isQuitting = true;
    }
}
