/*
 * Walks a CMover along its queue of waypoints. InitActivity starts the run animation and faces the
 * first waypoint. DoActivity consumes waypoints from the front and carries time left over at a
 * reached waypoint into the next one. QuickenActivity can scale the speed once by the path length,
 * and ActivityOver clears the queue. The entity's waypoint queue is the shared state: other code
 * fills it and this class empties it.
 */
using UnityEngine;
using Debuger = Debugger;

namespace Tower
{
    public class CMoveActivity : CActivity
    {
        /// <summary>
        /// The last facing applied to the entity; FakeCtr resets it to zero.
        /// </summary>
        private Vector3 m_directoin;

        // 速度增幅
        private float m_speedProportion;

        // 已经增过速了
        private bool m_speedAdd;

        private float m_speed;

        public CMoveActivity()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_directoin.Set(0.0f, 0.0f, 0.0f);
            m_speedProportion = 1.0f;
            m_speedAdd = false;
            m_speed = 0.0f;
        }

        public override bool InitActivity()
        {
            CMover mover = m_entity as CMover;
            if (mover != null)
            {
                string actName = mover.TranslateAction("PaoBu1");
                mover.SetState(CEntity.EEntityState.Move, actName, true, 0.0f);

                // 设置朝向
                if (mover.GetWayPoints().Length() > 0)
                {
                    UnityEngine.Vector3 nextPos = mover.GetWayPoints().First();
                    // Facing is skipped when the mover is already on the waypoint, because a zero
                    // vector has no direction.
                    if (nextPos != mover.GetPosition())
                    {
                        m_directoin = (nextPos - mover.GetPosition()).normalized;
                        m_entity.SetDirection(m_directoin, 0.1f);
                    }
                }
            }
            return base.InitActivity();
        }

        public override bool DoActivity(float dt)
        {
            // A zero or negative step does nothing, which also ends the recursion when the
            // leftover time is exactly zero.
            if (dt <= 0.0f)
            {
                return false;
            }

            CMover mover = m_entity as CMover;
            // The activity ends when there is no mover or the queue is empty; an empty queue is
            // the normal finish.
            if(mover == null || mover.GetWayPoints().Length() == 0)
            {
                SetActivityStatus(EActivityStatus.Over);
                return false;
            }

            Vector3 nextPos = mover.GetWayPoints().First();

            float dist = Vector3.Distance(mover.GetPosition(), nextPos);

            // 应对异常的移动操作
            if(dist < 0.01f)
            {
                // A waypoint closer than 0.01 is dropped and the same dt is spent on the next one,
                // so duplicate points cost no time.
                mover.GetWayPoints().Shift();
                return DoActivity(dt);
            }
            else
            {
                return _DoMove(mover,dt,nextPos);
            }
        }

        /// <summary>
        /// Speed is GetSpeed()/100 world units per second times the multiplier. Example: speed 500
        /// gives 5 units/s, and dt 0.1 gives a step of 0.5. A waypoint 0.3 away is reached with
        /// remained 0.2, and the leftover 0.04 s goes through DoActivity toward the next waypoint.
        /// Every path returns false; the end is signalled through the status in DoActivity.
        /// </summary>
        private bool _DoMove(CMover mover, float dt, Vector3 nextPos)
        {
            // 计算可移动距离
            m_speed = mover.GetSpeed() / 100.0f * m_speedProportion;
        
            float length = m_speed * dt;
           
            // 行动方向
            Vector3 dir = nextPos - mover.GetPosition();

            m_directoin = dir.normalized;

            mover.SetDirection(m_directoin, 0.1f);

            // 判断本次行动的距离和到达行动目标点还差多远
            float remained = length - dir.magnitude;

            // 本次行动距离不能到达行动目标点
            if (remained < 0.0f)
            {
                // 移动可移动的距离
                Vector3 dirveN = m_directoin * length;
                mover.SetPosition(mover.GetPosition() + dirveN);
            }
            // 可以到达行动目标点 则设置到目标点上
            else
            {
                mover.SetPosition(nextPos);

                // 弹出移动的目标
                mover.GetWayPoints().Shift();

                // 如果移动完了就结束移动
                if (mover.GetWayPoints().Length() == 0)
                {
                    return false;
                }
                // 用掉的时间
                float useed = remained / m_speed;
                
                return DoActivity(useed);
            }

            return false;
        }

        /// <summary>
        /// The length sum runs only once per activity, since FakeCtr clears m_speedAdd. The length
        /// from the current position through every point in GetWayPos becomes the multiplier when
        /// it is at least 2, so a 6-unit path makes the mover six times faster. Shorter paths keep
        /// the current multiplier.
        /// </summary>
        public override void QuickenActivity()
        {
            CMover mover = m_entity as CMover;
            if (mover != null)
            {
                if (!m_speedAdd)
                {
                    // 计算增幅
                    // 起始点
                    Vector3 prevPos = mover.GetPosition();
                    // 行动路径
                    CWayPoints waypoints = mover.GetWayPoints();
                    // 路径距离
                    float dist = 0.0f;
                    Vector3 curPos = Vector3.zero;
                    for (int i = 0; i < waypoints.GetWayPos().Count; i++)
                    {
                        curPos = waypoints.GetWayPos()[i];
                        // Consecutive equal points add nothing to the length.
                        if (prevPos != curPos)
                        {
                            // 计算距离
                            dist += (curPos - prevPos).magnitude;
                        }
                        prevPos = curPos;
                    }

                    if (dist >= 2.0f)
                    {
                        // 新速度
                        m_speedProportion = dist;
                    }

                    m_speedAdd = true;
                }

                m_speed = mover.GetSpeed() / 100.0f * m_speedProportion;
            }
        }

        /// <summary>
        /// On resume the entity is turned toward the next waypoint, unless it already stands on it.
        /// </summary>
        public override void ContinueActivity()
        {
            CMover mover = m_entity as CMover;
            if (mover != null)
            {
                if (mover.GetWayPoints().Length() > 0)
                {
                    UnityEngine.Vector3 nextPos = mover.GetWayPoints().First();
                    if (nextPos == mover.GetPosition())
                    {
                        return;
                    }
                    m_directoin = (nextPos - mover.GetPosition()).normalized;
                    m_entity.SetDirection(m_directoin, 0.1f);
                }
            }
        }

        /// <summary>
        /// Clears the waypoint queue and reports true without calling the base ActivityOver.
        /// </summary>
        public override bool ActivityOver()
        {
            CMover mover = m_entity as CMover;
            if(mover != null)
            {
                // 清理移动列表
                mover.GetWayPoints().Clear();
            }
            return true;
        }

        public override EActivityType GetActivityType()
        {
            return EActivityType.Move;
        }
    }
}
