using System.Collections.Generic;
using Tower;
using UnityEngine;

namespace AStar
{
    /// <summary>
    /// A* over the tile grid of a map. The map gives the step cost of a cell (GetCost: below 0 is
    /// blocked). Steps go to the eight neighbours; a diagonal step costs 1.4 times the cell cost
    /// and is taken only when both cells beside it are open, so no corner of a blocked cell is
    /// cut. BeginSeekPath sets a search up, ContinueSeekPath runs it, and GetInflectionPoints
    /// turns the goal node into the points where the path turns.
    /// </summary>
    public class CPathSeeker : IClassCache
    {
        private static CPathSeeker m_instance = null;

        private static readonly int[] s_dirX = { 1, -1, 0, 0, 1, 1, -1, -1 };
        private static readonly int[] s_dirY = { 0, 0, 1, -1, 1, -1, 1, -1 };

        private CMap m_computer;
        private int m_maxNum;
        private int m_cols;
        private int m_rows;

        // node of each cell (y * cols + x), reused from search to search
        private CNode[] m_cells = new CNode[0];
        private List<CNode> m_open = new List<CNode>();
        private int m_searchId;
        private int m_usedNum;
        private int m_endX;
        private int m_endY;
        private bool m_seeking;
        private CNode m_found;
        private int m_depth;

        public static CPathSeeker GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = CClassCacheManager.New<CPathSeeker>();
            }
            return m_instance;
        }

        public void SetComputer(CMap computer)
        {
            m_computer = computer;
        }

        /// <summary>
        /// num is the most cells one search may reach; cols and rows give the grid.
        /// </summary>
        public void SetNum(int num, int cols, int rows)
        {
            m_maxNum = num;
            m_cols = cols < 0 ? 0 : cols;
            m_rows = rows < 0 ? 0 : rows;
            m_cells = new CNode[m_cols * m_rows];
            m_open.Clear();
            m_seeking = false;
            m_found = null;
        }

        /// <summary>
        /// False when there is no grid, a point lies outside it or the goal cell is blocked.
        /// </summary>
        public bool BeginSeekPath(int startX, int startY, int endX, int endY)
        {
            m_seeking = false;
            m_found = null;
            m_depth = 0;
            if (m_computer == null || !_InGrid(startX, startY) || !_InGrid(endX, endY))
            {
                return false;
            }
            if (m_computer.GetCost(endX, endY) < 0)
            {
                return false;
            }
            ++m_searchId;
            m_usedNum = 0;
            m_open.Clear();
            m_endX = endX;
            m_endY = endY;
            CNode start = _GetNode(startX, startY);
            start.g = 0;
            start.h = _Heuristic(startX, startY);
            start.parent = null;
            _Push(start);
            m_seeking = true;
            return true;
        }

        /// <summary>
        /// Runs the search begun by BeginSeekPath to its end: node is the goal node, or null when
        /// the goal cannot be reached within total expanded cells or the cell limit of SetNum.
        /// depth is the number of cells expanded. The search needs no more than this one call;
        /// depthPerFrame is not needed for that.
        /// </summary>
        public void ContinueSeekPath(int total, int depthPerFrame, out CNode node, out int depth)
        {
            while (m_seeking)
            {
                if (m_open.Count == 0 || m_depth >= total)
                {
                    m_seeking = false;
                    break;
                }
                CNode cur = _Pop();
                cur.closed = true;
                ++m_depth;
                if (cur.x == m_endX && cur.y == m_endY)
                {
                    m_found = cur;
                    m_seeking = false;
                    break;
                }
                if (!_Expand(cur))
                {
                    m_seeking = false;
                    break;
                }
            }
            node = m_found;
            depth = m_depth;
        }

        /// <summary>
        /// World points of the path from start to goal: the start, every cell where the direction
        /// changes, and the goal, each at the centre of its cell.
        /// </summary>
        public List<Vector3> GetInflectionPoints(CNode node, float tileX, float tileY)
        {
            List<Vec2> points = new List<Vec2>();
            int count;
            GetInflectionPoints(node, points, out count);
            List<Vector3> path = new List<Vector3>(count);
            for (int i = count - 1; i >= 0; i--)
            {
                Vector3 p = new Vector3((points[i].x + 0.5f) * tileX, 0f, (points[i].y + 0.5f) * tileY);
                CMapSetting.FixMapPos(ref p);
                path.Add(p);
            }
            return path;
        }

        /// <summary>
        /// Fills points (cleared first) with the grid cells where the path turns, from the goal
        /// back to the start, both included. A null node gives no points.
        /// </summary>
        public void GetInflectionPoints(CNode node, List<Vec2> points, out int count)
        {
            points.Clear();
            CNode prev = null;
            CNode cur = node;
            while (cur != null)
            {
                CNode next = cur.parent;
                // A cell is kept when the step into it differs from the step out of it.
                if (prev == null || next == null
                    || prev.x - cur.x != cur.x - next.x || prev.y - cur.y != cur.y - next.y)
                {
                    Vec2 v;
                    v.x = cur.x;
                    v.y = cur.y;
                    points.Add(v);
                }
                prev = cur;
                cur = next;
            }
            count = points.Count;
        }

        private bool _InGrid(int x, int y)
        {
            return x >= 0 && y >= 0 && x < m_cols && y < m_rows;
        }

        private bool _IsOpen(int x, int y)
        {
            return _InGrid(x, y) && m_computer.GetCost(x, y) >= 0;
        }

        private int _Heuristic(int x, int y)
        {
            int dx = Mathf.Abs(x - m_endX);
            int dy = Mathf.Abs(y - m_endY);
            // 10 per straight step and 14 per diagonal one, at the open-cell cost of 10
            return 10 * Mathf.Max(dx, dy) + 4 * Mathf.Min(dx, dy);
        }

        /// <summary>
        /// The node of a cell, reset when it still holds an earlier search.
        /// </summary>
        private CNode _GetNode(int x, int y)
        {
            int index = y * m_cols + x;
            CNode node = m_cells[index];
            if (node == null)
            {
                node = new CNode();
                m_cells[index] = node;
            }
            if (node.searchId != m_searchId)
            {
                node.searchId = m_searchId;
                node.x = x;
                node.y = y;
                node.g = int.MaxValue;
                node.h = 0;
                node.parent = null;
                node.heapIndex = -1;
                node.closed = false;
                ++m_usedNum;
            }
            return node;
        }

        /// <summary>
        /// Opens or improves the neighbours of cur. False once the search has reached more cells
        /// than SetNum allows.
        /// </summary>
        private bool _Expand(CNode cur)
        {
            for (int i = 0; i < 8; i++)
            {
                int nx = cur.x + s_dirX[i];
                int ny = cur.y + s_dirY[i];
                if (!_InGrid(nx, ny))
                {
                    continue;
                }
                int cost = m_computer.GetCost(nx, ny);
                if (cost < 0)
                {
                    continue;
                }
                if (i >= 4)
                {
                    if (!_IsOpen(cur.x + s_dirX[i], cur.y) || !_IsOpen(cur.x, cur.y + s_dirY[i]))
                    {
                        continue;
                    }
                    cost = cost * 14 / 10;
                }
                CNode next = _GetNode(nx, ny);
                if (m_usedNum > m_maxNum)
                {
                    return false;
                }
                if (next.closed || cur.g + cost >= next.g)
                {
                    continue;
                }
                next.g = cur.g + cost;
                next.h = _Heuristic(nx, ny);
                next.parent = cur;
                if (next.heapIndex < 0)
                {
                    _Push(next);
                }
                else
                {
                    _Up(next.heapIndex);
                }
            }
            return true;
        }

        // open list: a binary heap on F, ties going to the node nearer the goal
        private bool _Less(CNode a, CNode b)
        {
            return a.F < b.F || (a.F == b.F && a.h < b.h);
        }

        private void _Push(CNode node)
        {
            node.heapIndex = m_open.Count;
            m_open.Add(node);
            _Up(node.heapIndex);
        }

        private CNode _Pop()
        {
            CNode top = m_open[0];
            int last = m_open.Count - 1;
            _Place(m_open[last], 0);
            m_open.RemoveAt(last);
            top.heapIndex = -1;
            if (m_open.Count > 0)
            {
                _Down(0);
            }
            return top;
        }

        private void _Up(int i)
        {
            while (i > 0)
            {
                int parent = (i - 1) / 2;
                if (!_Less(m_open[i], m_open[parent]))
                {
                    break;
                }
                _Swap(i, parent);
                i = parent;
            }
        }

        private void _Down(int i)
        {
            int n = m_open.Count;
            while (true)
            {
                int left = i * 2 + 1;
                if (left >= n)
                {
                    break;
                }
                int child = left;
                if (left + 1 < n && _Less(m_open[left + 1], m_open[left]))
                {
                    child = left + 1;
                }
                if (!_Less(m_open[child], m_open[i]))
                {
                    break;
                }
                _Swap(i, child);
                i = child;
            }
        }

        private void _Swap(int a, int b)
        {
            CNode na = m_open[a];
            _Place(m_open[b], a);
            _Place(na, b);
        }

        private void _Place(CNode node, int i)
        {
            m_open[i] = node;
            node.heapIndex = i;
        }
    }
}
