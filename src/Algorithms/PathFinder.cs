/*
 * Finds the join between two butterflies on the padded board grid with an A* search. A path steps
 * between neighbouring open cells and may turn at most twice, so each search state is a cell plus
 * the direction of the last step and the turns used so far. Returns the cells from start to end,
 * or null when no such path exists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Algorithms
{
	public class PathFinder
	{
		protected const int MAX_TURNS = 2;
		protected const int NO_DIR = 4; // the start node has no last step

		protected static PathFinder instance;
		protected static readonly int[] dirX = { 1, 0, -1, 0 };
		protected static readonly int[] dirY = { 0, 1, 0, -1 };

		protected byte[,] grid;

		protected class SearchNode
		{
			public int F, G, H, X, Y, Dir, Turns;
			public SearchNode Parent;
		}

		protected class SearchNodeComparer : IComparer<SearchNode>
		{
			public int Compare(SearchNode a, SearchNode b)
			{
				if (a.F != b.F)
				{
					return a.F.CompareTo(b.F);
				}
				return a.H.CompareTo(b.H);
			}
		}

		public static PathFinder getInstance()
		{
			if (instance == null)
			{
				instance = new PathFinder();
			}
			return instance;
		}

		public void Initialize(byte[,] grid)
		{
			this.grid = grid;
		}

		public List<PathFinderNode> FindPath(Vector2 start, Vector2 end)
		{
			int sx = (int)start.x;
			int sy = (int)start.y;
			int ex = (int)end.x;
			int ey = (int)end.y;
			if (sx == ex && sy == ey)
			{
				return null;
			}

			// Best node found so far for each state; a popped node that is no longer the best is skipped
			SearchNode[,,,] best = new SearchNode[grid.GetLength(0), grid.GetLength(1), NO_DIR + 1, MAX_TURNS + 1];
			BinaryHeap<SearchNode> open = new BinaryHeap<SearchNode>(new SearchNodeComparer());

			SearchNode first = new SearchNode();
			first.X = sx;
			first.Y = sy;
			first.Dir = NO_DIR;
			first.H = System.Math.Abs(ex - sx) + System.Math.Abs(ey - sy);
			first.F = first.H;
			best[sx, sy, NO_DIR, 0] = first;
			open.Push(first);

			while (open.Count > 0)
			{
				SearchNode node = open.Pop();
				if (best[node.X, node.Y, node.Dir, node.Turns] != node)
				{
					continue;
				}
				if (node.X == ex && node.Y == ey)
				{
					return BuildPath(node);
				}

				for (int d = 0; d < 4; d++)
				{
					if (node.Dir != NO_DIR && d == (node.Dir + 2) % 4)
					{
						continue; // never step straight back
					}
					int turns = node.Turns;
					if (node.Dir != NO_DIR && d != node.Dir)
					{
						turns++;
					}
					int nx = node.X + dirX[d];
					int ny = node.Y + dirY[d];
					if (turns > MAX_TURNS || !InGrid(nx, ny))
					{
						continue;
					}
					if (grid[nx, ny] != 1 && (nx != ex || ny != ey))
					{
						continue;
					}

					int g = node.G + 1;
					SearchNode known = best[nx, ny, d, turns];
					if (known != null && known.G <= g)
					{
						continue;
					}

					SearchNode next = new SearchNode();
					next.X = nx;
					next.Y = ny;
					next.Dir = d;
					next.Turns = turns;
					next.G = g;
					next.H = System.Math.Abs(ex - nx) + System.Math.Abs(ey - ny);
					next.F = next.G + next.H;
					next.Parent = node;
					best[nx, ny, d, turns] = next;
					open.Push(next);
				}
			}
			return null;
		}

		protected bool InGrid(int x, int y)
		{
			return x >= 0 && y >= 0 && x < grid.GetLength(0) && y < grid.GetLength(1);
		}

		protected List<PathFinderNode> BuildPath(SearchNode last)
		{
			List<PathFinderNode> path = new List<PathFinderNode>();
			for (SearchNode node = last; node != null; node = node.Parent)
			{
				PathFinderNode p = new PathFinderNode();
				p.F = node.F;
				p.G = node.G;
				p.H = node.H;
				p.X = node.X;
				p.Y = node.Y;
				p.PX = (node.Parent != null) ? node.Parent.X : node.X;
				p.PY = (node.Parent != null) ? node.Parent.Y : node.Y;
				p.bHoriz = (node.Dir == 0 || node.Dir == 2);
				path.Add(p);
			}
			path.Reverse();
			return path;
		}
	}
}
