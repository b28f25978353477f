namespace AStar
{
    /// <summary>
    /// One grid cell reached by a search. Following parent from the goal node leads back to the
    /// start node, whose parent is null.
    /// </summary>
    public class CNode
    {
        internal int x;
        internal int y;
        internal int g;
        internal int h;
        internal CNode parent;

        // search the node belongs to, place in the open heap (-1 when not in it), and whether it
        // was expanded
        internal int searchId;
        internal int heapIndex;
        internal bool closed;

        internal int F
        {
            get { return g + h; }
        }
    }
}
