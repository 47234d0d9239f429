/*
 * The hint's path finder and its heap, and the hint against the game's own join rule.
 */
using System.Collections.Generic;
using System.Linq;
using Algorithms;
using UnityEngine;
using Xunit;

public class PathFinderTests
{
	[Fact]
	public void HeapPopsInOrderAfterPushesAndUpdates()
	{
		// A min-heap ordered by each array's first element.
		BinaryHeap<int[]> heap = new BinaryHeap<int[]>(Comparer<int[]>.Create((a, b) => a[0].CompareTo(b[0])));
		foreach (int value in new[] { 5, 3, 8, 1, 9 })
		{
			heap.Push(new[] { value });
		}
		int[] last = { 4 };
		// Push returns the slot of the new item; after its key is lowered from 4 to 0, Update
		// moves it back into place as the top.
		int index = heap.Push(last);
		last[0] = 0;
		heap.Update(index);
		// The top's key changes from 0 to 10 and Update(0) sinks it; the new top, 1, becomes 2, so
		// the pops run 2, 3, 5, 8, 9, 10.
		heap.Peek()[0] = 10;
		heap.Update(0);
		heap.Peek()[0] = 2;
		heap.Update(0);

		List<int> popped = new List<int>();
		// Peek returns null once the heap is empty, which ends the loop.
		while (heap.Peek() != null)
		{
			popped.Add(heap.Pop()[0]);
		}
		Assert.Equal(new[] { 2, 3, 5, 8, 9, 10 }, popped);
	}

	// A board ('#' a butterfly, '.' open, S and E the pair) with the padding GameBoard adds.
	static List<PathFinderNode> Find(params string[] rows)
	{
		// The grid is indexed [x, y] with a one-cell open border all round, so board cell (x, y)
		// is grid cell (x + 1, y + 1).
		byte[,] grid = new byte[rows[0].Length + 2, rows.Length + 2];
		Vector2 start = new Vector2();
		Vector2 end = new Vector2();
		for (int y = 0; y < rows.Length + 2; y++)
		{
			for (int x = 0; x < rows[0].Length + 2; x++)
			{
				char c = (x == 0 || y == 0 || x > rows[0].Length || y > rows.Length) ? '.' : rows[y - 1][x - 1];
				// 1 is open and 0 is blocked; S and E count as blocked, like pieces, so a path can
				// only reach them at its ends.
				grid[x, y] = (byte)(c == '.' ? 1 : 0);
				if (c == 'S')
				{
					start = new Vector2(x, y);
				}
				if (c == 'E')
				{
					end = new Vector2(x, y);
				}
			}
		}
		PathFinder.getInstance().Initialize(grid);
		List<PathFinderNode> path = PathFinder.getInstance().FindPath(start, end);
		if (path != null)
		{
			Assert.Equal(new[] { (int)start.x, (int)start.y }, new[] { path[0].X, path[0].Y });
			Assert.Equal(new[] { (int)end.x, (int)end.y }, new[] { path[path.Count - 1].X, path[path.Count - 1].Y });
			for (int i = 1; i < path.Count; i++)
			{
				// Each node records its predecessor in PX, PY and moves one cell from it, bHoriz
				// marks a horizontal step, and every node but the last lies on an open cell.
				Assert.Equal(new[] { path[i - 1].X, path[i - 1].Y }, new[] { path[i].PX, path[i].PY });
				Assert.Equal(1, System.Math.Abs(path[i].X - path[i].PX) + System.Math.Abs(path[i].Y - path[i].PY));
				Assert.Equal(path[i].Y == path[i].PY, path[i].bHoriz);
				Assert.True(i == path.Count - 1 || grid[path[i].X, path[i].Y] == 1);
			}
			// Counts the changes of direction between successive steps; a joinable pair allows at
			// most two.
			Assert.InRange(Enumerable.Range(2, path.Count - 2).Count(i => path[i].bHoriz != path[i - 1].bHoriz), 0, 2);
		}
		return path;
	}

	[Fact]
	public void FindsPathsWithUpToTwoTurnsAndNoMore()
	{
		// A straight join gives 3 nodes, one turn 3, and two turns 4.
		Assert.Equal(3, Find("#####", "#S.E#", "#####").Count);
		Assert.Equal(3, Find("#####", "#S.##", "##E##", "#####").Count);
		Assert.Equal(4, Find("#####", "#S.##", "##.E#", "#####").Count);
		// The path may use the border row at y = 0 that lies outside the board.
		Assert.Contains(Find("S#E", "###").Select(n => n.Y), y => y == 0);
		// Three turns are needed here, so no path is returned; the next board is fully walled off.
		Assert.Null(Find("#####", "#S.##", "##..#", "###E#", "#####"));
		Assert.Null(Find("#####", "#S#E#", "#####"));
	}
}

public class HintTests : PlayTest
{
	[Fact]
	public void HintButtonFlapsAJoinablePairForTenSeconds()
	{
		GameBoard board = ToGame(4);
		Tap("Hint");
		Assert.NotNull(board.hint);
		// A hint spends one of three, leaving 2; a second tap while a hint shows spends nothing.
		Assert.Equal(2, board.hintDisplay.getScore());
		Tap("Hint");
		Assert.Equal(2, board.powerups.getPowerupCount("Hint"));
		Program.Wait(10);
		// The hint clears itself after ten seconds.
		Assert.Null(board.hint);
	}

	[Fact]
	public void EveryHintOnRandomBoardsIsAPairTheGameMatches()
	{
		GameBoard board = ToGame(13);
		int hints = 0;
		// Forty seeded boards over levels 0 to 4, each with 0, 12, 24 or 36 random cells removed
		// by seed, check that every hint agrees with the game's own join rule.
		for (int seed = 0; seed < 40; seed++)
		{
			UnityEngine.Random.InitState(seed);
			board._levelManager.StartLevel(seed % 5);
			for (int i = seed % 4 * 12; i > 0; i--)
			{
				int x = UnityEngine.Random.Range(0, 14);
				int y = UnityEngine.Random.Range(0, 8);
				if (board._gameButterflies[x, y] != null)
				{
					board._gameButterflies[x, y].RemovePoolObject();
					board._gameButterflies[x, y] = null;
				}
			}
			if (board.Hint())
			{
				hints++;
				int a = Index(board, board.hint.butterfly1);
				int b = Index(board, board.hint.butterfly2);
				board.hint.DestroyHint();
				board.hint = null;
				Assert.True(board.sameTypeLogic(a % 14, a / 14, b % 14, b / 14));
			}
		}
		// More than 30 of the 40 boards must offer a hint.
		Assert.True(hints > 30);
	}

	/// <summary>
	/// Returns the row-major index x + 14 × y of the butterfly's cell, or -1 if it is not on the
	/// board.
	/// </summary>
	static int Index(GameBoard board, Butterfly butterfly)
	{
		for (int i = 0; i < 112; i++)
		{
			if (board._gameButterflies[i % 14, i / 14] == butterfly)
			{
				return i;
			}
		}
		return -1;
	}
}
