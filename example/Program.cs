/*
 * The start, doing what Unity's player would: sets an Android screen of 1920 x 1440, registers the
 * scenes, loads the first and runs frames of 1/30 s while it reads commands from standard input
 * (tap X Y, drag X1 Y1 X2 Y2, key NAME[+NAME], wait SECONDS), printing the screen after each.
 */
using System;
using System.Text;
using Buttons2D;
using UnityEngine;

public static class Program
{
	public const float FrameTime = 1f / 30f;

	public static void Main()
	{
		Start();
		Console.WriteLine(Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words.Length == 3 && words[0] == "tap")
				{
					Tap(float.Parse(words[1]), float.Parse(words[2]));
				}
				else if (words.Length == 5 && words[0] == "drag")
				{
					Drag(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
				}
				else if (words.Length == 2 && words[0] == "key")
				{
					Key(Array.ConvertAll(words[1].Split('+'), k => Enum.Parse<KeyCode>(k)));
				}
				else if (words.Length == 2 && words[0] == "wait")
				{
					Wait(float.Parse(words[1]));
				}
				else
				{
					Console.WriteLine("commands: tap X Y | drag X1 Y1 X2 Y2 | key NAME[+NAME] | wait SECONDS");
					continue;
				}
			}
			catch (FormatException)
			{
				Console.WriteLine("not a number: " + line);
				continue;
			}
			catch (ArgumentException)
			{
				Console.WriteLine("unknown key (" + string.Join(", ", Enum.GetNames<KeyCode>()) + "): " + line);
				continue;
			}
			Console.WriteLine(Screen());
		}
	}

	public static void Start()
	{
		Host.Reset();
		Host.SetPlatform(RuntimePlatform.Android);
		Host.SetScreen(1920, 1440);
		Scenes.Register();
		Host.LoadScene(0);
	}

	// A touch at screen pixel x, y: Began one frame, Ended the next.
	public static void Tap(float x, float y)
	{
		Touch touch = new Touch();
		touch.position = new Vector2(x, y);
		touch.phase = TouchPhase.Began;
		Host.SetTouches(touch);
		Host.RunFrame(FrameTime);
		touch.phase = TouchPhase.Ended;
		Host.SetTouches(touch);
		Host.RunFrame(FrameTime);
	}

	// A touch that begins at x1, y1, moves to x2, y2 in a few frames and ends there.
	public static void Drag(float x1, float y1, float x2, float y2)
	{
		const int moves = 5;
		Touch touch = new Touch();
		touch.position = new Vector2(x1, y1);
		touch.phase = TouchPhase.Began;
		Host.SetTouches(touch);
		Host.RunFrame(FrameTime);
		touch.phase = TouchPhase.Moved;
		touch.deltaPosition = new Vector2((x2 - x1) / moves, (y2 - y1) / moves);
		for (int i = 0; i < moves; i++)
		{
			touch.position += touch.deltaPosition;
			Host.SetTouches(touch);
			Host.RunFrame(FrameTime);
		}
		touch.phase = TouchPhase.Ended;
		touch.deltaPosition = new Vector2(0, 0);
		Host.SetTouches(touch);
		Host.RunFrame(FrameTime);
	}

	public static void Key(params KeyCode[] keys)
	{
		Host.SetKeys(keys);
		Host.RunFrame(FrameTime);
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
		{
			Host.RunFrame(FrameTime);
		}
	}

	public static string Screen()
	{
		StringBuilder screen = new StringBuilder("scene " + Host.sceneName + "\n");
		foreach (Button2D button in UnityEngine.Object.FindObjectsOfType<Button2D>())
		{
			Vector3 p = Camera.main.WorldToScreenPoint(button.transform.position);
			screen.Append("  button " + button.name + " at " + Math.Round(p.x) + " " + Math.Round(p.y) + (button.locked ? " locked" : "") + "\n");
		}
		foreach (CustomNumberRender number in UnityEngine.Object.FindObjectsOfType<CustomNumberRender>())
		{
			screen.Append("  number " + number.name + " " + number.getScore() + "\n");
		}
		GameBoard board = GameBoard.instance;
		if (Host.sceneName == "Game" && board)
		{
			ButterflyHint hint = board.hint;
			screen.Append("level " + board._levelManager.currentLevel + "  score " + ScoreManager.getInstance().getScore() + "  seconds " + (int)Math.Max(0, board.timeLeft) + "\n");
			for (int y = 0; y < board.TILES_HEIGHT; y++)
			{
				for (int x = 0; x < board.TILES_WIDTH; x++)
				{
					Butterfly b = board._gameButterflies[x, y];
					bool hinted = hint && (b == hint.butterfly1 || b == hint.butterfly2);
					screen.Append(b == null ? "  ." : b.getButterflyType().ToString().PadLeft(3) + (hinted ? "*" : ""));
				}
				screen.Append("\n");
			}
		}
		return screen.ToString();
	}
}
