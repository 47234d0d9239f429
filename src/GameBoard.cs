/*
 * Runs a tile-matching board: a grid of pooled butterflies where tapping two of the same type
 * removes both if they can be linked by at most three straight segments through empty cells or the
 * margin around the board. Start builds the checkered background and asks GameLevelManager to fill
 * the grid through CreateButterflies. Update then handles taps, the selection in _selX/_selY, the
 * streak and the countdown. A match goes through sameTypeLogic, which spawns a MovingButterfly
 * along the found path and clears both cells; an empty grid triggers Win, an expired timer the
 * failure screen. Shuffle and Hint work on the same _gameButterflies grid, and Pause/Unpause gate
 * Update through a shared flag.
 */
using UnityEngine;
using System.Collections.Generic;
using Algorithms;
using Buttons2D;
using DataLinks;

[RequireComponent(typeof(BoxCollider))]
public class GameBoard : MonoBehaviour
{
	public ObjectPool butterflyPool;
	public Sprite[] tileColors;

	/// <summary>
	/// Background tile objects, one per cell, created once in Start and not rebuilt between levels.
	/// </summary>
	private GameObject[,] _gameTiles;
	/// <summary>
	/// Board contents indexed [x, y], with x the column and y the row counting downward; null marks
	/// an empty cell. CreateButterflies replaces the whole array each level.
	/// </summary>
	public Butterfly[,] _gameButterflies;
	/// <summary>
	/// The index into butterflyTypes is the butterfly type; its Butterfly component supplies the
	/// sprites copied onto pooled butterflies.
	/// </summary>
	public List<Transform> butterflyTypes, butterflyCompletedTypes;

	public int TILES_WIDTH = 14;
	public int TILES_HEIGHT = 8;

	private GameObject _tileHolder;
	public GameObject _butterflyHolder;
	private BoxCollider _boxCollider;

	public SpriteRenderer timeLeftSprite;

	/// <summary>
	/// Seconds remaining: counts down in Update, gains 0.5 per match, and is reset by
	/// GameLevelManager.StartLevel.
	/// </summary>
	public float timeLeft;
	/// <summary>
	/// Used as the denominator of the time bar and of the quick-win threshold; GameLevelManager
	/// overwrites it per level.
	/// </summary>
	public float timePerRound = 180;

	public Transform _hintRenderer;

	/// <summary>
	/// Column and row of the selected butterfly, -1 when nothing is selected. After a match they
	/// still point at the now empty cell, which the null checks in Update tolerate.
	/// </summary>
	private int _selX = -1;
	private int _selY = -1;

	/// <summary>
	/// While true, Update returns at once, freezing input, streak and timer.
	/// </summary>
	private bool Paused = false;
	public List<GameObject> PauseList;
	public List<GameObject> UnpauseList;
	public VictoryScreen victoryScreen;
	public List<Button2D> softPauseList;

	public GameLevelManager _levelManager;

	public GameSounds.GameSound levelComplete;
	public GameSounds.GameSound levelFailed;
	public GameSounds.GameSound butterflyClick;
	public GameSounds.GameSound butterflyCombine;
	public QuitScreen quitScreen;


	public ButterflyHint hint;
	public Material lineMaterial;

	public float MobileScale = 1;

	public static GameBoard instance;

	public Transform timePointStart;
	public Transform timePointEnd;
	public Transform timePoint;

	public Transform scorePoint;


	public bool cheatsEnabled = false;

	public DataLinkAchv winOneAchv;
	public DataLinkAchv winFourAchv;
	public DataLinkAchv winQuickAchv;
	public DataLinkAchv streakAchv;
	public DataLinkAchv distanceAchv;

	/// <summary>
	/// Matches in the current streak; each match gives streakTimer 2 seconds, and when it runs out
	/// the count drops back to zero.
	/// </summary>
	protected int streakCount = 0;
	protected float streakTimer = 0;

	public PowerupManager powerups;
	public Button2D hintButton;
	public Button2D shuffleButton;
	public CustomNumberRender hintDisplay;
	public CustomNumberRender shuffleDisplay;

	[HideInInspector]
	public bool hintIncreased = false;
	[HideInInspector]
	public bool shuffleIncreased = false;

	#region MainFunctions
    private void Start()
    {
		Unpause();

        _boxCollider = GetComponent<BoxCollider>();
		// StartLevel(0) below overwrites timeLeft with the level's own time.
		timeLeft = timePerRound + 1;
		_selX = -1;
		_selY = -1;

		hint = null;


        _gameTiles = new GameObject[TILES_WIDTH, TILES_HEIGHT];
		// Any scale other than 1 moves the board to a fixed local position.
		if (MobileScale != 1)
		{
			transform.localPosition = new Vector3(-850, 375, 0);
		}
		_tileHolder = new GameObject ();
		_tileHolder.name = "Tile List";
		_tileHolder.transform.position = transform.position;
		_tileHolder.transform.parent = transform;

		for (int y = 0; y < TILES_HEIGHT; y++)
		{
			for (int x = 0; x < TILES_WIDTH; x++)
			{
				// Tiles sit 96 units apart, scaled by MobileScale, rightwards for x and downwards
				// for y.
				_gameTiles[x, y] = new GameObject();
				_gameTiles[x, y].name = "Tile "+x+", "+y;
				_gameTiles[x, y].transform.localPosition = new Vector3(transform.position.x + x * 96 * MobileScale, transform.position.y - y * 96 * MobileScale, 0);
				_gameTiles[x, y].transform.localScale = new Vector3(MobileScale, MobileScale, 1);
				SpriteRenderer renderer = _gameTiles[x, y].AddComponent<SpriteRenderer>();
				// Checkerboard: with the default width of 14, y * TILES_WIDTH is even, so even
				// rows use x % 2 and odd rows (x + 1) % 2; cell (0,0) gets sprite 0 and (0,1)
				// sprite 1.
				if (TILES_WIDTH*TILES_HEIGHT % 2 == 0)
				{
                    renderer.sprite = tileColors[(y % 2 == 0 ? ((y * TILES_WIDTH + x) % 2) : ((y * TILES_WIDTH + x + 1) % 2))];
				}
				else
				{
					Debug.LogError("Odd amount of tiles...");
				}

				_gameTiles[x, y].transform.parent = _tileHolder.transform;
            }
		}

		// The collider covers the grid from its top-left origin rightwards and downwards; 14x8 at
		// scale 1 gives size 1344x768 centered at (672, -384).
		_boxCollider.size = new Vector3(TILES_WIDTH * 96 * MobileScale, TILES_HEIGHT * 96 * MobileScale, 1);
		_boxCollider.center = new Vector3(TILES_WIDTH * 48 * MobileScale, -TILES_HEIGHT * 48 * MobileScale, 0.5f);

		_levelManager = GetComponent<GameLevelManager>();
		// Level index 0 is displayed as level 1.
		_levelManager.StartLevel(0);

		ScoreManager.getInstance().setScore(0);
		instance = this;
	}

	void Update()
	{
		// A quit screen fading in (alpha above 0.1) also blocks input and stops the clock.
		if (Paused || quitScreen.targetAlpha > 0.1)
		{
			return;
		}

		if (streakTimer > 0)
		{
			streakTimer -= Time.deltaTime;
			if (streakTimer <= 0)
			{
				streakCount = 0;
			}
		}

		// Ctrl+W with cheatsEnabled clears every butterfly, scoring 10 for every second one
		// removed, the same as 10 per pair, then wins.
		if (Input.GetKey (KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.W) && cheatsEnabled) 
		{
			int i = 0;
			for (int y = 0; y < TILES_HEIGHT; y++)
			{
				for (int x = 0; x < TILES_WIDTH; x++)
				{
					if (_gameButterflies [x, y] != null)
					{
						_gameButterflies [x, y].RemovePoolObject ();
						_gameButterflies [x, y] = null;
						ScoreManager.getInstance ().addScore ((i++ % 2) * 10);
					}
				}
			}
			Win ();
		}

        // Only the first touch is read, and only on the frame it begins.
        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
		        Ray ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
		        RaycastHit hit;
		        if (_boxCollider.Raycast(ray, out hit, Mathf.Infinity)) 
		        {
					// Offset from the board origin divided by the scaled 96-unit tile, truncated;
					// y uses origin minus hit because rows grow downward. At scale 1, a hit 250
					// right and 100 below the origin gives cell (2, 1).
					int x = (int) ((hit.point.x - hit.collider.gameObject.transform.position.x) / MobileScale / 96);
					int y = (int) ((hit.collider.gameObject.transform.position.y - hit.point.y) / MobileScale / 96);

					// Any tap on the board dismisses a shown hint.
					if (hint != null)
					{
						hint.DestroyHint();
						hint = null;
					}
					// Tapping a different occupied cell tries to pair it with the selection; the
					// selected butterfly's animation is reset whether or not the match succeeds.
					if (_selX != -1 && _selY != -1)
					{
						if (_selX != x || _selY != y)
						{
							if (_gameButterflies[_selX, _selY] != null && _gameButterflies[x, y] != null)
							{
								_gameButterflies[_selX, _selY].ResetAnimation();
								// The earlier selection is passed as (_mx, _my) and the new tap as
								// (_sx, _sy).
								if (sameTypeLogic(_selX, _selY, x, y))
								{
									timeLeft += 0.5f;
									ScoreManager.getInstance().addScore(10);
									streakTimer = 2;
									streakCount ++;
									if (streakCount == 10)
									{
										streakAchv.Unlock();
									}
									if (getButterflyCount () == 0)
									{
										Win();
									}
								}
							}
						}
					}

		       		// Tapping the selected butterfly again deselects it; tapping any other
		       		// occupied cell, including after a failed match, makes it the new selection.
		       		// Empty cells leave the selection unchanged.
		       		if (_selX == x && _selY == y && _gameButterflies [x, y] != null)
					{
						_selX = -1;
                        _selY = -1;
						_gameButterflies [x, y].ResetAnimation();
						butterflyClick.Play();
		       		}
					else if (_gameButterflies[x, y] != null)
					{
						_selX = x;
						_selY = y;
						butterflyClick.Play();
					}
		        }
            }
        }

		if (_selX != -1 && _selY != -1)
		{
			if (_gameButterflies [_selX, _selY] != null)
			{
				_gameButterflies [_selX, _selY].RenderAnimationFrame();
			}
		}
		
		// Bar fraction is timeLeft / timePerRound clamped to 0..1, since match bonuses can push
		// timeLeft above the round time; 90 of 180 s gives 0.5 for the shader's _Width and the
		// marker.
		if (timeLeft > 0)
		{
			timeLeft -= Time.deltaTime;
			float perc = timeLeft / timePerRound;
			perc = Mathf.Clamp(perc, 0, 1);
			timeLeftSprite.material.SetFloat("_Width", perc);
			UpdateTimePoint(perc);
		}
		else 
		{
			// Pause(true) only sets the flag, so Update stops returning here and the failure runs
			// once.
			Pause(true);
			levelFailed.Play();
			victoryScreen.LevelFailed();
		}
	}
	#endregion

	#region GameLoopFunctions
	/// <summary>
	/// Unlocks achievements, pauses and shows victory, then tops each powerup up by one while it is
	/// below 3, recording in hintIncreased/shuffleIncreased whether it did.
	/// </summary>
	public void Win()
	{
		winOneAchv.Unlock();
		// currentLevel is the level index plus one, so this is the fourth level played.
		if (_levelManager.currentLevel == 4)
		{
			winFourAchv.Unlock();
		}
		// Quick win means at least half the round left, e.g. 90 of 180 s.
		if (timeLeft >= timePerRound*0.5f)
		{
			winQuickAchv.Unlock();
		}
		levelComplete.Play();
		Pause(true);
		victoryScreen.StartLevelWin ();
		hintIncreased = false;
		if (powerups.getPowerupCount("Hint") < 3)
		{
			hintIncreased = true;
			powerups.addPowerup("Hint");
			hintDisplay.setScore(powerups.getPowerupCount("Hint"));
			hintButton.UnlockButton();
		}
		shuffleIncreased = false;
		if (powerups.getPowerupCount("Shuffle") < 3)
		{
			shuffleIncreased = true;
			powerups.addPowerup("Shuffle");
			shuffleDisplay.setScore(powerups.getPowerupCount("Shuffle"));
			shuffleButton.UnlockButton();
		}
	}

	public void UpdateTimePoint(float perc)
	{
		// Linear interpolation: perc 0 puts the marker at timePointStart, 1 at timePointEnd.
		timePoint.position = timePointStart.position + (timePointEnd.position - timePointStart.position) * perc;
	}

	/// <summary>
	/// Fills every cell with butterflies whose types come from butterflyTypeIndex, placing them two
	/// at a time with the same type so each type occurs an even number of times.
	/// </summary>
	public void CreateButterflies(List<int> butterflyTypeIndex)
	{
		if (_butterflyHolder != null)
		{
			UnpauseList.Remove(_butterflyHolder);
			DestroyImmediate (_butterflyHolder);
		}

		// Every active pooled object is returned before the grid is replaced, so leftovers from
		// the previous level disappear.
		for(int i = 0; i < butterflyPool.poolSize; i ++)
		{
			var t = (Butterfly) butterflyPool.GetObject(i);
			if (t.gameObject.activeSelf)
			{
				t.RemovePoolObject();
			}
		}

		_gameButterflies = new Butterfly[TILES_WIDTH, TILES_HEIGHT];

		_butterflyHolder = new GameObject ();
		_butterflyHolder.name = "Butterfly List";
		_butterflyHolder.transform.position = transform.position + new Vector3 (0, 0, -1);
		_butterflyHolder.transform.parent = transform;
		// Adding the holder to UnpauseList lets a user pause hide it with the rest of the board.
		if (!UnpauseList.Contains(_butterflyHolder))
		{
			UnpauseList.Add (_butterflyHolder);
		}

		List<Vector2> positions = new List<Vector2>();
		for (int y = 0; y < TILES_HEIGHT; y++)
		{
			for (int x = 0; x < TILES_WIDTH; x++)
			{
				positions.Add(new Vector2(x, y));
			}
		}

		while (positions.Count > 0)
		{
			// Types are drawn with repetition; a type may occur several times or not at all.
			int butterflyType = butterflyTypeIndex[Random.Range(0, butterflyTypeIndex.Count)];

			// Two distinct random free cells; with an even number of cells, as Start expects, a
			// single cell is never left, and the Count >= 2 guard keeps the loop from spinning if
			// it were.
			int index1 = Random.Range(0, positions.Count);
			int index2 = index1;
			while (index2 == index1 && positions.Count >= 2)
			{
				index2 = Random.Range(0, positions.Count);
			}

			Vector2 point1 = positions[index1];
			Vector2 point2 = positions[index2];

			// The scaled 4.5/5.5 offset nudges the sprite inside its tile; ConvertToNode uses the
			// same formula with a different z.
			Butterfly temp = (Butterfly) butterflyPool.PullAndPlacePoolObject(new Vector3(transform.position.x + point1.x * 96 * MobileScale + 4.5f * MobileScale, transform.position.y - point1.y * 96 * MobileScale - 5.5f* MobileScale, -1), Quaternion.identity);
			_gameButterflies [(int)point1.x, (int)point1.y] = temp;
			temp.sprites = butterflyTypes [butterflyType].GetComponent<Butterfly>().sprites;
			temp.setButterflyType(butterflyType);
			temp.ButterflyInit();
			temp.transform.localScale = new Vector3(MobileScale*2, MobileScale*2, 1);

			Butterfly temp2 = (Butterfly) butterflyPool.PullAndPlacePoolObject(new Vector3(transform.position.x + point2.x * 96 * MobileScale + 4.5f* MobileScale, transform.position.y - point2.y * 96 * MobileScale - 5.5f* MobileScale, -1), Quaternion.identity);
			_gameButterflies [(int)point2.x, (int)point2.y] = temp2;
			temp2.sprites = butterflyTypes [butterflyType].GetComponent<Butterfly>().sprites;
			temp2.setButterflyType(butterflyType);
			temp2.ButterflyInit();
			temp2.transform.localScale = new Vector3(MobileScale*2, MobileScale*2, 1);

			// Points are removed by value; being distinct cells, the list shrinks by two per pair.
			positions.Remove(point1);
			positions.Remove(point2);
		}
	}
	
	/// <summary>
	/// Continues to the next level after a win. The bonus is added before the level manager resets
	/// timeLeft; (int)timeLeft is truncated before multiplying, so 37.8 s gives 370 points.
	/// Unpause(true) clears only the flag, leaving the pause lists untouched.
	/// </summary>
	public void StartLevel()
	{
		victoryScreen.Winning = false;
		victoryScreen.levelFinished.activationIndex = 0;
		victoryScreen.levelFinished.Activate(null);
		victoryScreen.HideVictory ();
		victoryScreen.targetAlpha = 0;
		_selX = _selY = -1;
		ScoreManager.getInstance().addScore((int) timeLeft * 10);
		_levelManager.StartLevel ();
		Unpause (true);
	}
	#endregion

	#region ButterflyLogic
	/// <summary>
	/// Padded copy of the board with a one-cell margin: empty cells and the margin are 1, occupied
	/// cells 0, and cell (x, y) sits at (x+1, y+1), which is why Hint adds 1 to coordinates.
	/// </summary>
	public byte[,] gridToPathGrid()
	{
		byte[,] result = new byte[TILES_WIDTH+2, TILES_HEIGHT+2];
		for (int y = 0; y < TILES_HEIGHT+2; y++)
		{
			for (int x = 0; x < TILES_WIDTH+2; x++)
			{
				result[x, y] = 1;
			}
		}
		for (int y = 0; y < TILES_HEIGHT; y++)
		{
			for (int x = 0; x < TILES_WIDTH; x++)
			{
				if (_gameButterflies[x, y] != null)
				{
					result[x+1, y+1] = 0;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Scans left from column x along row y and returns the leftmost column reachable before an
	/// occupied cell, or -1 for the margin left of the board; the start cell is not checked. With
	/// butterflies at columns 2 and 7, from x = 5 it returns 3. Rows outside the board hold nothing
	/// and always return -1.
	/// </summary>
	protected int MinButterflyX(int x, int y)
	{
		int i = x;
		while (i >= -1)
		{
			if (i == -1) // Found Edge of Board
			{
				return i;
			}
			if (y < 0 || y >= TILES_HEIGHT)
			{
				i -= 1;
				continue;
			}

			if (i - 1 >= 0)
			{
				if (_gameButterflies[i-1, y] != null)
				{
					return i;
				}
			}

			i -= 1;
		}
		return i;
	}

	/// <summary>
	/// Mirror of MinButterflyX: from x = 5 with butterflies at 2 and 7 it returns 6; TILES_WIDTH
	/// stands for the right margin, and rows outside the board always return it.
	/// </summary>
	protected int MaxButterflyX(int x, int y)
	{
		int i = x;
		while (i <= TILES_WIDTH)
		{
			if (i == TILES_WIDTH) // Found Edge of Board
			{
				return i;
			}
			if (y < 0 || y >= TILES_HEIGHT)
			{
				i += 1;
				continue;
			}
			
			if (i + 1 < TILES_WIDTH)
			{
				if (_gameButterflies[i+1, y] != null)
				{
					return i;
				}
			}
			
			i += 1;
		}
		return i;
	}

	/// <summary>
	/// Same scan upward along column x; -1 is the top margin, and columns outside the board always
	/// reach it.
	/// </summary>
	protected int MinButterflyY(int x, int y)
	{
		int i = y;
		while (i >= -1)
		{
			if (i == -1) // Found Edge of Board
			{
				return i;
			}
			if (x < 0 || x >= TILES_WIDTH)
			{
				i -= 1;
				continue;
			}

			
			if (i - 1 >= 0)
			{
				if (_gameButterflies[x, i-1] != null)
				{
					return i;
				}
			}
			
			i -= 1;
		}
		return i;
	}

	/// <summary>
	/// Downward scan; columns outside the board always return TILES_HEIGHT, so margin columns pass
	/// every vertical check in sameTypeLogic.
	/// </summary>
	protected int MaxButterflyY(int x, int y)
	{
		int i = y;
		while (i <= TILES_HEIGHT)
		{
			if (i == TILES_HEIGHT) // Found Edge of Board
			{
				return i;
			}
			if (x < 0 || x >= TILES_WIDTH)
			{
				i += 1;
				continue;
			}
			
			if (i + 1 < TILES_HEIGHT)
			{
				if (_gameButterflies[x, i+1] != null)
				{
					return i;
				}
			}
			
			i += 1;
		}
		return i;
	}

	/// <summary>
	/// World position of a path node at z = -2; -1 or the width/height give points in the margin.
	/// </summary>
	protected Vector3 ConvertToNode(int x, int y)
	{
		float nodeX = transform.position.x + x * 96 * MobileScale + 4.5f * MobileScale;
		float nodeY = transform.position.y + -y * 96 * MobileScale - 5.5f * MobileScale;
		return new Vector3(nodeX, nodeY, -2);
	}

	/// <summary>
	/// Links the butterflies at (_mx, _my) and (_sx, _sy) if they share a type other than -1 and a
	/// path with at most two corners exists; on success a MovingButterfly animates along the
	/// points, both cells are cleared and true is returned, otherwise the grid is untouched. The m*
	/// runs are measured from (_sx, _sy), the s* runs from (_mx, _my).
	/// </summary>
	public bool sameTypeLogic(int _mx, int _my, int _sx, int _sy)
	{
		Butterfly movingButterfly = _gameButterflies[_sx, _sy];
		Butterfly stoppingButterfly = _gameButterflies[_mx, _my];
		if (movingButterfly != null && stoppingButterfly != null && stoppingButterfly.getButterflyType() != -1 && movingButterfly.getButterflyType() == stoppingButterfly.getButterflyType())
		{
			int mMinX = MinButterflyX(_sx, _sy);
			int mMaxX = MaxButterflyX(_sx, _sy);
			int mMinY = MinButterflyY(_sx, _sy);
			int mMaxY = MaxButterflyY(_sx, _sy);
			
			int sMinX = MinButterflyX(_mx, _my);
			int sMaxX = MaxButterflyX(_mx, _my);
			int sMinY = MinButterflyY(_mx, _my);
			int sMaxY = MaxButterflyY(_mx, _my);
			
			List<Vector3> _pathPoints = new List<Vector3>();
			_pathPoints.Add(ConvertToNode(_mx, _my));
			
			bool foundPath = false;
			
			// Straight link: on the same row, the free run from (_sx, _sy) reaches the cell beside
			// (_mx, _my). Row 3 with _sx = 5, _mx = 2 and cells 3–4 empty gives MinButterflyX(5,
			// 3) = 3 = _mx + 1.
			if (_sy == _my)
			{
				if (mMinX == _mx+1 || mMaxX == _mx-1)
				{
					foundPath = true;
				}
			}
			if (_sx == _mx)
			{
				if (mMinY == _my+1 || mMaxY == _my-1)
				{
					foundPath = true;
				}
			}
			
			if (!foundPath)
			{
				// One corner at (_sx, _my): the row run from (_mx, _my) must reach column _sx and
				// the column run from (_sx, _sy) must reach row _my; otherwise the corner (_mx,
				// _sy) is tried the same way.
				if (sMinX <= _sx && _sx <= sMaxX && mMinY <= _my && _my <= mMaxY) // All checks . End y is possible
				{
					foundPath = true;
					_pathPoints.Add(ConvertToNode(_sx, _my));
				}
				else if (mMinX <= _mx && _mx <= mMaxX && sMinY <= _sy && _sy <= sMaxY)
				{
					foundPath = true;
					_pathPoints.Add(ConvertToNode(_mx, _sy));
				}
			}
			
			if (!foundPath)
			{
				int minX = Mathf.Min(_sx, _mx);
				int maxX = Mathf.Max(_sx, _mx);
				int minY = Mathf.Min(_sy, _my);
				int maxY = Mathf.Max(_sy, _my);
				
				// Two corners through a vertical segment: usable columns are the overlap of both
				// horizontal runs, tried first between the pair, then outward, before the same
				// search over rows.
				int shorterMinX = Mathf.Max(mMinX, sMinX); // Start Y is possible
				int shorterMaxX = Mathf.Min(mMaxX, sMaxX);
				if (shorterMinX <= shorterMaxX)
				{
					int sLoopMin = Mathf.Max(shorterMinX, minX);
					int sLoopMax = Mathf.Min(shorterMaxX, maxX);
					
					for (int tt = sLoopMin; tt <= sLoopMax; tt ++)
					{
						// The column works when the free run downward from row minY reaches maxY.
						if (MaxButterflyY(tt, minY) >= maxY)
						{
							foundPath = true;
							_pathPoints.Add(ConvertToNode(tt, _my));
							_pathPoints.Add(ConvertToNode(tt, _sy));
							break;
						}
					}
				}
				
				if (!foundPath)
				{
					// Columns outside the pair, alternating right and left, nearest first: minX =
					// 3, maxX = 5 with overlap 0..8 tries 6, 2, 7, 1, 8, 0. Margin columns are
					// included when both runs reach them.
					int tLoopMin = maxX+1;
					int tLoopMax = minX-1;
					bool highSide = (tLoopMin <= shorterMaxX);
					while (tLoopMin <= shorterMaxX || tLoopMax >= shorterMinX)
					{
						int xval = 0;
						if (highSide)
						{
							xval = tLoopMin;
							tLoopMin ++;
							if (tLoopMax >= shorterMinX)
							{
								highSide = false;
							}
						}
						else
						{
							xval = tLoopMax;
							tLoopMax --;
							if (tLoopMin <= shorterMaxX)
							{
								highSide = true;
							}
						}
						
						if (MaxButterflyY(xval, minY) >= maxY)
						{
							foundPath = true;
							_pathPoints.Add(ConvertToNode(xval, _my));
							_pathPoints.Add(ConvertToNode(xval, _sy));
							break;
						}
					}
				}
				
				if (!foundPath)
				{
					// Same search transposed: a row reachable from both columns, checked for a
					// clear horizontal run from minX to maxX.
					int shortMinY = Mathf.Max(sMinY, mMinY);
					int shortMaxY = Mathf.Min(sMaxY, mMaxY);
					if (shortMinY <= shortMaxY) // Start X is possible
					{
						int sLoopMin = Mathf.Max(shortMinY, minY);
						int sLoopMax = Mathf.Min(shortMaxY, maxY);
						
						for (int tt = sLoopMin; tt <= sLoopMax; tt ++)
						{
							if (MaxButterflyX(minX, tt) >= maxX)
							{
								foundPath = true;
								_pathPoints.Add(ConvertToNode(_mx, tt));
								_pathPoints.Add(ConvertToNode(_sx, tt));
								break;
							}
						}
					}
					
					if (!foundPath)
					{
						int tLoopMin = maxY+1;
						int tLoopMax = minY-1;
						bool highSide = (tLoopMin <= shortMaxY);
						while (tLoopMin <= shortMaxY || tLoopMax >= shortMinY)
						{
							int yval = 0;
							if (highSide)
							{
								yval = tLoopMin;
								tLoopMin ++;
								if (tLoopMax >= shortMinY)
								{
									highSide = false;
								}
							}
							else
							{
								yval = tLoopMax;
								tLoopMax --;
								if (tLoopMin <= shortMaxY)
								{
									highSide = true;
								}
							}
							
							if (MaxButterflyX(minX, yval) >= maxX)
							{
								foundPath = true;
								_pathPoints.Add(ConvertToNode(_mx, yval));
								_pathPoints.Add(ConvertToNode(_sx, yval));
								break;
							}
						}
					}
				}
			}
			
			// The path ends at (_sx, _sy), so points run from (_mx, _my) through the corners.
			if (foundPath)
			{
				_pathPoints.Add(ConvertToNode(_sx, _sy));
				
				GameObject go = new GameObject();
				MovingButterfly temp = go.AddComponent<MovingButterfly>();
				temp.lineMaterial = lineMaterial;
				temp.gameBoard = this;
				temp.butterflyType = _gameButterflies[_sx, _sy].getButterflyType();
				temp._pathPoints = _pathPoints;
				
				// The animated copies take position, type and sprites from the grid butterflies,
				// so they must be created before those are released below.
				Butterfly temp2 = (Butterfly) butterflyPool.PullAndPlacePoolObject(_gameButterflies[_sx, _sy].transform.position, Quaternion.identity);
				temp.butterFly1 = temp2.transform;
				temp2.setButterflyType(_gameButterflies[_sx, _sy].getButterflyType());
				temp2.sprites = butterflyTypes[_gameButterflies[_sx, _sy].getButterflyType()].GetComponent<Butterfly>().sprites;
				temp.butterFly1.transform.localScale = new Vector3(2*MobileScale, 2*MobileScale, 1);
				temp2.ButterflyInit();
				
				
				Butterfly temp3 = (Butterfly) butterflyPool.PullAndPlacePoolObject(_gameButterflies[_mx, _my].transform.position, Quaternion.identity);
				temp.butterFly2 = temp3.transform;
				temp3.setButterflyType(_gameButterflies[_mx, _my].getButterflyType());
				temp3.sprites = butterflyTypes[_gameButterflies[_mx, _my].getButterflyType()].GetComponent<Butterfly>().sprites;
				temp.butterFly2.transform.localScale = new Vector3(2*MobileScale, 2*MobileScale, 1);
				temp3.ButterflyInit();
				
				// Manhattan distance in tiles; 13 columns plus 5 rows apart gives 18, enough for
				// the achievement.
				float xdif = Mathf.Abs(_gameButterflies[_sx, _sy].transform.position.x - _gameButterflies[_mx, _my].transform.position.x);
				float ydif = Mathf.Abs(_gameButterflies[_sx, _sy].transform.position.y - _gameButterflies[_mx, _my].transform.position.y);
				float dist = xdif+ydif;
				if (dist/(96*MobileScale) >= 18)
				{
					distanceAchv.Unlock();
				}
				
				_gameButterflies[_sx, _sy].RemovePoolObject();
				_gameButterflies[_sx, _sy] = null;
				_gameButterflies[_mx, _my].RemovePoolObject();
				_gameButterflies[_mx, _my] = null;
				return true;
			}
		}
		return false;
	}
	#endregion

	private int getButterflyCount()
	{
		int i = 0;
		for (int y = 0; y < TILES_HEIGHT; y++)
		{
			for (int x = 0; x < TILES_WIDTH; x++)
			{
				if (_gameButterflies [x, y] != null)
				{
					i ++;
				}
			}
		}
		return i;
	}

	#region ExtraPowerups
	/// <summary>
	/// Returns the remaining butterflies to the pool and refills the same cells with a random
	/// permutation of their types; removing each drawn type keeps the per-type counts, so pairs
	/// survive.
	/// </summary>
	public void Shuffle()
	{
		List<Vector2> positions = new List<Vector2>();
		List<int> butterflyTypeIndex = new List<int>();
		for (int y = 0; y < TILES_HEIGHT; y++)
		{
			for (int x = 0; x < TILES_WIDTH; x++)
			{
				if (_gameButterflies[x,y] != null)
				{
					positions.Add(new Vector2(x, y));
					butterflyTypeIndex.Add(_gameButterflies[x, y].getButterflyType());
					_gameButterflies[x, y].RemovePoolObject();
				}
			}
		}

		for (int i = 0; i < positions.Count; i ++)
		{
			int index1 = Random.Range(0, butterflyTypeIndex.Count);
			int butterflyType = butterflyTypeIndex[index1];
			
			Butterfly temp = (Butterfly) butterflyPool.PullAndPlacePoolObject(new Vector3(transform.position.x + positions[i].x * 96 * MobileScale + 4.5f * MobileScale, transform.position.y - positions[i].y * 96 * MobileScale - 5.5f* MobileScale, -1), Quaternion.identity);
			temp.sprites = butterflyTypes [butterflyType].GetComponent<Butterfly>().sprites;
			temp.transform.localScale = new Vector3(MobileScale*2, MobileScale*2, 1);
			temp.setButterflyType(butterflyType);
			temp.ButterflyInit();
			_gameButterflies [(int) positions[i].x, (int)positions[i].y] = temp;

			butterflyTypeIndex.RemoveAt(index1);
		}
	}

	/// <summary>
	/// Up to 50 times, picks a random butterfly and runs PathFinder on the padded grid from it to
	/// every other butterfly of the same type, in both directions. The first pair with a path
	/// becomes a ButterflyHint, which the next tap destroys. Random picks can miss pairs, so false
	/// does not prove none exist.
	/// </summary>
	public bool Hint()
	{
		List<Vector2> positions = new List<Vector2>();
		for (int y = 0; y < TILES_HEIGHT; y++)
		{
			for (int x = 0; x < TILES_WIDTH; x++)
			{
				if (_gameButterflies[x,y] != null)
				{
					positions.Add(new Vector2(x, y));
				}
			}
		}

		for (int i = 0; i < 50; i ++)
		{
			int index1 = Random.Range(0, positions.Count);

			int x1 = (int) positions[index1].x;
			int y1 = (int) positions[index1].y;
			for (int j = 0; j < positions.Count; j ++)
			{
				if (j == index1)
				{
					continue;
				}
				int x2 = (int) positions[j].x;
				int y2 = (int) positions[j].y;
				if (_gameButterflies[x1, y1].getButterflyType() == _gameButterflies[x2, y2].getButterflyType())
				{
					PathFinder pf = PathFinder.getInstance();
					// The finder is re-initialized from a fresh grid before each search.
					pf.Initialize(gridToPathGrid());
					List<PathFinderNode> path1 = pf.FindPath(new Vector2(x1+1, y1+1), new Vector2(x2+1, y2+1));
					pf.Initialize(gridToPathGrid());
					List<PathFinderNode> path2 = pf.FindPath(new Vector2(x2+1, y2+1), new Vector2(x1+1, y1+1));
					if (path2 != null)
					{
						path2.Reverse();
					}
					if (path1 == null)
					{
						path1 = path2;
					}
					if (path1 != null)
					{
						GameObject go = new GameObject();
						hint = go.AddComponent<ButterflyHint>();
						hint.butterfly1 = _gameButterflies[x1, y1];
						hint.butterfly2 = _gameButterflies[x2, y2];
						return true;
					}
				}
			}
		}
		return false;
	}
	#endregion

	#region Pausing
	/// <summary>
	/// Does nothing if already paused. A code pause only sets the flag; a user pause also shows
	/// PauseList and hides UnpauseList.
	/// </summary>
	public void Pause(bool codeInitiated = false)
	{
		if (Paused)
		{
			return;
		}
		Paused = true;

		if (codeInitiated)
		{
			return;
		}
		foreach (GameObject go in PauseList)
		{
			go.SetActive(true);
		}
		foreach (GameObject go in UnpauseList)
		{
			go.SetActive(false);
		}
	}

	/// <summary>
	/// Always clears the flag; unless codeInitiated, it swaps the lists back to the playing state.
	/// </summary>
	public void Unpause(bool codeInitiated = false)
	{
		Paused = false;

		if (codeInitiated)
		{
			return;
		}
		foreach (GameObject go in PauseList)
		{
			go.SetActive(false);
		}
		foreach (GameObject go in UnpauseList)
		{
			go.SetActive(true);
		}
	}

	public bool IsPaused()
	{
		return Paused;
	}
	#endregion
}
