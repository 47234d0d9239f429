/*
 * A value type for one pathfinding node, holding seven integers and a boolean flag.
 */
namespace Algorithms
{
    public struct PathFinderNode
    {
        public int F;
        public int G;
        public int H;
        public int X;
        public int Y;
        public int PX;
        public int PY;
        public bool bHoriz;
    }
}
