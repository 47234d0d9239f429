/*
 * Declares push, pop, peek and int-indexed update for a generic priority queue.
 */
namespace Algorithms
{
    public interface IPriorityQueue<T>
    {
        int Push(T item);
        T Pop();
        T Peek();
        void Update(int i);
    }
}
