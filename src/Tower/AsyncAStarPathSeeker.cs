/*
 * Runs A* path searches and obstacle-map updates on one background thread, driven by request flags
 * set from the caller. SeekPath and ChangeObstacle store their inputs under separate locks and
 * raise a flag. The thread polls every 10 ms, copies the inputs under the same lock, works on a
 * shared CPathSeeker and reports through the callbacks passed to Start, which run on that worker
 * thread. A new search waits until the caller calls Finish, and Stop holds back searches and
 * result callbacks until Start runs again.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Tower
{
    public class AsyncAStarPathSeeker
    {
        /// <summary>
        /// Created on first GetInstance call and shared by all callers.
        /// </summary>
        private static AsyncAStarPathSeeker m_instance = null;
        private Thread m_thread;
        private bool m_running;
        private Vec2 m_start;
        private Vec2 m_end;
        private bool m_reqSeekPath;
        private Action<List<Vec2>, int> m_seekPathCallback;
        /// <summary>
        /// Reused for every search; the path callback receives this same list plus the number of
        /// points filled.
        /// </summary>
        List<Vec2> m_retCache = new List<Vec2>(50);
        private int m_row;
        private int m_col;
        private int m_num;
        private CMap m_mapCurrent;
        private bool m_reqChangeObstacle;
        private Action<bool> m_changeObstacleCallback;
        private AStar.CPathSeeker m_pathSeeker;
        /// <summary>
        /// Set by Stop and cleared by Start; while set, searches are neither started nor reported.
        /// </summary>
        bool m_changeMaping = false;
        /// <summary>
        /// Cleared when a search starts and set only by Finish, so the caller must call Finish
        /// after each result before the next search is served.
        /// </summary>
        bool m_currentFinish = true;
        readonly object m_seekSyncObj = new object();
        readonly object m_obstacleSyncObj = new object();
        private AsyncAStarPathSeeker()
        {
            // The thread is created here but only started by the first Start call.
            m_thread = new Thread(_ThreadMain);
            m_running = false;
            m_pathSeeker = new AStar.CPathSeeker();
            m_pathSeeker.FakeCtr(null);
        }
        public static AsyncAStarPathSeeker GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new AsyncAStarPathSeeker();
            }
            return m_instance;
        }
        private void _ThreadMain(object obj)
        {
            while (m_running)
            {
                try
                {
                    // A pending search keeps its flag and waits while the map is changing or the
                    // last result is unacknowledged. SeekPath overwrites start and end, so only
                    // the latest request is run.
                    if (m_reqSeekPath && !m_changeMaping && m_currentFinish)
                    {
                        m_reqSeekPath = false;
                        m_currentFinish = false;
                        _SeekPath();
                    }
                    // Obstacle changes are not gated by the stop flag, so they apply even after
                    // Stop.
                    if (m_reqChangeObstacle)
                    {
                        m_reqChangeObstacle = false;
                        _ChangeObstacle();
                    }
                }
                catch (Exception e)
                {
                    Report.ReportError(e.ToString());
                }
                // An exception is reported and the loop keeps polling.
                Thread.Sleep(10);
            }
        }
        private void _ChangeObstacle()
        {
            int num;
            int col;
            int row;
            CMap mapInfo;
            lock (m_obstacleSyncObj)
            {
                num = m_num;
                col = m_col;
                row = m_row;
                mapInfo = m_mapCurrent;
            }
            // Copied values are applied outside the lock, so ChangeObstacle callers are not held
            // up by the path seeker; the callback always receives true.
            m_pathSeeker.SetComputer(mapInfo);
            m_pathSeeker.SetNum(num, col, row);
            if (m_changeObstacleCallback != null)
            {
                m_changeObstacleCallback(true);
            }
        }
        private void _SeekPath()
        {
            Vec2 start;
            Vec2 end;
            lock (m_seekSyncObj)
            {
                start = m_start;
                end = m_end;
            }
            if (m_pathSeeker.BeginSeekPath(start.x, start.y, end.x, end.y))
            {
                int n;
                AStar.CNode node;
                // The end node returned here is what GetInflectionPoints reads to fill m_retCache
                // with the path's turning points.
                m_pathSeeker.ContinueSeekPath(14000, 100, out node, out n);
                int pointNum;
                m_pathSeeker.GetInflectionPoints(node, m_retCache, out pointNum);
                // A result that completes after Stop is dropped.
                if (m_seekPathCallback != null && !m_changeMaping)
                {
                    m_seekPathCallback(m_retCache, pointNum);
                }
            }
        }
        public void Start(Action<List<Vec2>, int> seekPathCallback, Action<bool> changeObstacleCallback)
        {
            // A Thread can be started only once, so later Start calls just clear the stop flag and
            // replace the callbacks.
            if (!m_running)
            {
                m_running = true;
                m_thread.Start();
            }
            m_changeMaping = false;
            m_seekPathCallback = seekPathCallback;
            m_changeObstacleCallback = changeObstacleCallback;
        }
        public void Stop()
        {
            m_changeMaping = true;
        }
        public void SeekPath(int startX, int startY, int endX, int endY)
        {
            if (m_changeMaping)
            {
                Report.ReportError("切换地图中，请求寻路!!!");
                return;
            }
            // A request with identical start and end is logged and dropped, like one made after
            // Stop.
            if (startX == endX && startY == endY)
            {
                Debuger.Log("寻路的起点和终点是一致的!!", startX, startY, endX, endY);
                return;
            }
            lock (m_seekSyncObj)
            {
                m_start.x = startX;
                m_start.y = startY;
                m_end.x = endX;
                m_end.y = endY;
            }
            m_reqSeekPath = true;
        }
        public void ChangeObstacle(CMap mapObj, int num, int col, int row)
        {
            // Rejects a null map or any size that is zero or negative.
            if (mapObj == null || num <= 0 || col <= 0 || row <= 0)
            {
                Debuger.Log("障碍信息的参数不合法: ", mapObj, num, col, row);
                return;
            }
            lock (m_obstacleSyncObj)
            {
                m_num = num;
                m_col = col;
                m_row = row;
                m_mapCurrent = mapObj;
            }
            m_reqChangeObstacle = true;
        }
        public void Finish()
        {
            m_currentFinish = true;
        }
    }
    public struct Vec2
    {
        public int x;
        public int y;
        /// <summary>
        /// Never assigned, so it keeps the default (0, 0).
        /// </summary>
        public static Vec2 zero;
        public static bool operator !=(Vec2 lhs, Vec2 rhs)
        {
            // Equivalent to !(lhs == rhs).
            return lhs.x != rhs.x || !(lhs.y == rhs.y);
        }
        public static bool operator ==(Vec2 lhs, Vec2 rhs)
        {
            return lhs.x == rhs.x && lhs.y == rhs.y;
        }
        public static Vec2 operator -(Vec2 lhs, Vec2 rhs)
        {
            Vec2 t;
            t.x = lhs.x - rhs.x;
            t.y = lhs.y - rhs.y;
            return t;
        }
    }
}
