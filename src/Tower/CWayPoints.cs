/*
 * Holds a walking route as a list of points, and merges a new route into it or trims it at a stop
 * point. Accessors return (-1, -1, -1) on an empty list. Join and Stop use that: the walk ends
 * when Shift yields a point with negative x. Both walk the old route segment by segment from the
 * current point, consuming it through Shift, to find the segment the target point lies on. Join
 * modifies the list it is given.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tower
{
    public class CWayPoints : IClassCache
    {
        private const float VectorEqualValue = 0.01f;
        private List<Vector3> m_wayPoints = new List<Vector3>();
        private List<Vector3> m_restWayPoints = new List<Vector3>();
        private Vector3 m_tmpPoint, m_beginPoint, m_endPoint;
        private Vector3 m_wayPointsFirstPoint;
        /// <summary>
        /// Returned by First, Last, Pop and Shift when the route is empty.
        /// </summary>
        private Vector3 m_exceptionValue = -1.0f * Vector3.one;

        public CWayPoints()
            : base()
        { }

        public override void FakeDtr()
        {
            base.FakeDtr();

            m_wayPoints.Clear();
            m_restWayPoints.Clear();
        }

        public Vector3 First()
        {
            if (m_wayPoints.Count > 0)
            {
                return m_wayPoints[0];
            }
            return m_exceptionValue;
        }

        public Vector3 Last()
        {
            int count = m_wayPoints.Count;
            if (count > 0)
            {
                return m_wayPoints[count - 1];
            }
            return m_exceptionValue;
        }

        public Vector3 Pop()
        {
            int count = m_wayPoints.Count;
            if (count > 0)
            {
                m_tmpPoint.Set(m_wayPoints[count - 1].x, m_wayPoints[count - 1].y, m_wayPoints[count - 1].z);
                m_wayPoints.RemoveAt(count - 1);
                return m_tmpPoint;
            }
            return m_exceptionValue;
        }

        public Vector3 Shift()
        {
            if (m_wayPoints.Count > 0)
            {
                m_tmpPoint.Set(m_wayPoints[0].x, m_wayPoints[0].y, m_wayPoints[0].z);
                m_wayPoints.RemoveAt(0);
                return m_tmpPoint;
            }
            return m_exceptionValue;
        }

        public int Length()
        {
            return m_wayPoints.Count;
        }

        public void Clear()
        {
            m_wayPoints.Clear();
        }

        public List<Vector3> GetWayPos()
        {
            return m_wayPoints;
        }

        public void Join(List<Vector3> wayPoints, Vector3 curPoint)
        {
            if (wayPoints == null || wayPoints.Count == 0)
            {
                Debuger.Err(new object[] { "传入的新路径为空" });
                return;
            }

            if (m_wayPoints.Count == 0)
            {
                // With no old route, the new route's first point is dropped and replaced by the
                // current point. This removes an element from the caller's list.
                wayPoints.RemoveAt(0);
                m_tmpPoint.Set(curPoint.x, curPoint.y, curPoint.z);
                m_wayPoints.Add(m_tmpPoint);
                for (int i = 0; i < wayPoints.Count; ++i)
                {
                    m_wayPoints.Add(wayPoints[i]);
                }
                return;
            }

            // The new route already starts at the current point, so the old route is discarded and
            // the new one used as is.
            if (Vector3.Distance(wayPoints[0], curPoint) < VectorEqualValue)
            {
                //下个新路点和当前点相等
                Clear();
                wayPoints.RemoveAt(0);
                m_tmpPoint.Set(curPoint.x, curPoint.y, curPoint.z);
                m_wayPoints.Add(m_tmpPoint);
                for (int i = 0; i < wayPoints.Count; ++i)
                {
                    m_wayPoints.Add(wayPoints[i]);
                }
                return;
            }

            // Drops an old first point that coincides with the current point, so the kept prefix
            // does not begin with a near-duplicate of it.
            if (Vector3.Distance(m_wayPoints[0], curPoint) < VectorEqualValue)
            {
                //下个老路点和当前点相等
                m_wayPoints.RemoveAt(0);
            }

            m_wayPointsFirstPoint.Set(wayPoints[0].x, wayPoints[0].y, wayPoints[0].z);
            m_restWayPoints.Clear();
            bool bIsJoined = false;
            m_beginPoint.Set(curPoint.x, curPoint.y, curPoint.z);
            while (true)
            {
                m_restWayPoints.Add(m_beginPoint);

                m_endPoint = Shift();
                if (m_endPoint.x < 0)
                {//没有路点了
                    break;
                }
                float all = Vector3.Distance(m_beginPoint, m_endPoint);
                float a = Vector3.Distance(m_beginPoint, m_wayPointsFirstPoint);
                float b = Vector3.Distance(m_endPoint, m_wayPointsFirstPoint);
                // A point lies on a segment when its distances to both ends add up to the segment
                // length within 0.01. Example: begin (0,0,0), end (10,0,0), new first (4,0,0)
                // gives 10 against 4+6, so the routes join there.
                if (Mathf.Abs(all - (b + a)) < VectorEqualValue)
                {
                    bIsJoined = true;
                    break;
                }

                m_beginPoint.Set(m_endPoint.x, m_endPoint.y, m_endPoint.z);
            }

            // Old points after the matching segment, or all of them if none matched, have already
            // been shifted out and are discarded here.
            Clear();

            if (bIsJoined == false)
            {
                m_restWayPoints.Clear();
                //合并失败，就直接用新点
                wayPoints.RemoveAt(0);
                m_tmpPoint.Set(curPoint.x, curPoint.y, curPoint.z);
                m_wayPoints.Add(m_tmpPoint);
                for (int i = 0; i < wayPoints.Count; ++i)
                {
                    m_wayPoints.Add(wayPoints[i]);
                }
            }
            else
            {
                // On a match the result is the current point, the old points walked before the
                // matching segment, then the whole new route including its first point.
                for (int i = 0; i < m_restWayPoints.Count; ++i)
                {
                    m_wayPoints.Add(m_restWayPoints[i]);
                }
                for (int i = 0; i < wayPoints.Count; ++i)
                {
                    m_wayPoints.Add(wayPoints[i]);
                }
            }
        }

        /// <summary>
        /// 检查当前点和停止点的关系，进行裁剪
        /// </summary>
        /// <param name="stopPoint"></param>
        /// <param name="curPoint"></param>
        /// <returns>是否截断成功</returns>
        public bool Stop(Vector3 stopPoint, Vector3 curPoint)
        {
            // A stop point more than 3 units from the current point empties the route and reports
            // failure without searching.
            if (Vector3.Distance(stopPoint, curPoint) > 3f)
            {
                Clear();
                m_restWayPoints.Clear();
                return false;
            }

            m_wayPointsFirstPoint = stopPoint;
            m_restWayPoints.Clear();
            bool bIsJoined = false;
            m_beginPoint = curPoint;
            while (true)
            {
                m_restWayPoints.Add(m_beginPoint);

                m_endPoint = Shift();
                if (m_endPoint.x < 0)
                {//没有路点了
                    break;
                }
                float all = Vector3.Distance(m_beginPoint, m_endPoint);
                float a = Vector3.Distance(m_beginPoint, m_wayPointsFirstPoint);
                float b = Vector3.Distance(m_endPoint, m_wayPointsFirstPoint);
                // The same on-segment test as Join, with the stop point as the target.
                if (Mathf.Abs(all - (b + a)) < VectorEqualValue)
                {
                    bIsJoined = true;
                    break;
                }

                m_beginPoint = m_endPoint;
            }

            Clear();

            if (bIsJoined == false)
            {
                // If no segment contains the stop point, the route is left empty and false is
                // returned.
                m_restWayPoints.Clear();
            }
            else
            {
                // The current point is dropped, leaving the old points walked before the match,
                // followed by the stop point. Example: current (0,0,0), route [(1,0,0), (1,0,4)],
                // stop (1,0,2) gives [(1,0,0), (1,0,2)].
                m_restWayPoints.RemoveAt(0);
                for (int i = 0; i < m_restWayPoints.Count; ++i)
                {
                    m_wayPoints.Add(m_restWayPoints[i]);
                }
                m_wayPoints.Add(stopPoint);
            }
            return bIsJoined;
        }
    }
}
