/*
 * A min-heap priority queue kept in a list and ordered by a comparer given at construction. Push
 * returns the index the item settles at, and Update restores the order after the item at an index
 * has changed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Algorithms
{
	public class BinaryHeap<T> : IPriorityQueue<T>
	{
		protected List<T> items = new List<T>();
		protected IComparer<T> comparer;

		public BinaryHeap(IComparer<T> comparer)
		{
			this.comparer = comparer;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public int Push(T item)
		{
			items.Add(item);
			return SiftUp(items.Count - 1);
		}

		public T Pop()
		{
			if (items.Count == 0)
			{
				return default(T);
			}
			T result = items[0];
			int last = items.Count - 1;
			items[0] = items[last];
			items.RemoveAt(last);
			if (items.Count > 0)
			{
				SiftDown(0);
			}
			return result;
		}

		public T Peek()
		{
			if (items.Count == 0)
			{
				return default(T);
			}
			return items[0];
		}

		public void Update(int i)
		{
			SiftDown(SiftUp(i));
		}

		protected int SiftUp(int i)
		{
			while (i > 0)
			{
				int parent = (i - 1) / 2;
				if (comparer.Compare(items[i], items[parent]) >= 0)
				{
					break;
				}
				Swap(i, parent);
				i = parent;
			}
			return i;
		}

		protected int SiftDown(int i)
		{
			while (true)
			{
				int left = i * 2 + 1;
				int right = left + 1;
				int smallest = i;
				if (left < items.Count && comparer.Compare(items[left], items[smallest]) < 0)
				{
					smallest = left;
				}
				if (right < items.Count && comparer.Compare(items[right], items[smallest]) < 0)
				{
					smallest = right;
				}
				if (smallest == i)
				{
					return i;
				}
				Swap(i, smallest);
				i = smallest;
			}
		}

		protected void Swap(int a, int b)
		{
			T temp = items[a];
			items[a] = items[b];
			items[b] = temp;
		}
	}
}
