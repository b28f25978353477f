/*
 * Adds server sync to waypoint movement for the local role. InitActivity sends the path through
 * ReqStartMove and keeps the position it returns as m_approachPos. DoActivity resends the path
 * when the role is about to reach that position while more path remains. ActivityOver sends a stop
 * request unless it was turned off, lets the base clear the queue, and stops the move sound.
 */
using UnityEngine;

namespace Tower
{
    public class CRoleMoveActivity : CMoveActivity
    {
        /// <summary>
        /// The position returned by the last ReqStartMove, or the current position after
        /// ContinueActivity.
        /// </summary>
        protected Vector3 m_approachPos;
        protected bool m_sendStopCmd;
        public CRoleMoveActivity()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_approachPos.Set(0.0f, 0.0f, 0.0f);

            // 停止移动之前是否要发送停止移动
            m_sendStopCmd = true;
        }

        public override void FakeDtr()
        {
            base.FakeDtr();

        }

        /// <summary>
        /// Appends an A* path result to the waypoint queue, joined from the current position; a
        /// param of any other type is ignored.
        /// </summary>
        private void _OnPathOut(IParam param)
        {
            Debuger.Log("star back");

            StaticParam.CAStarParam aParam = param as StaticParam.CAStarParam;
            if (aParam != null)
            {
                CMover mover = m_entity as CMover;
                if(mover != null)
                {
                    mover.GetWayPoints().Join(aParam.m_path,mover.GetPosition());
                }
            }

        }

        public override void ContinueActivity()
        {
            Vector3 pos = m_entity.GetPosition();
            m_approachPos.Set(pos.x, pos.y, pos.z);

            base.ContinueActivity();
        }

        /// <summary>
        /// With an empty queue the activity ends and nothing is sent; an entity that is not a mover
        /// still sends.
        /// </summary>
        private void SendWayPos()
        {
            // 发送路径到逻辑层 ...

            CMover mover = m_entity as CMover;
            if(mover != null)
            {
                if(mover.GetWayPoints().Length() <= 0)
                {
                    SetActivityStatus(EActivityStatus.Over);
                    return;
                }
            }

            Vector3 forward = CMapService.GetInstance().ReqStartMove(ref m_entity);
            m_approachPos.Set(forward.x, forward.y, forward.z);
        }

        public override bool InitActivity()
        {
            SendWayPos();
            // The path is sent before the base sets the run animation and facing, and the method
            // returns true whatever the base returned.
            base.InitActivity();

            CRole.GetInstance().PlayMoveSound(true);
            return true;
        }

        public override bool DoActivity(float dt)
        {
            CMover mover = m_entity as CMover;
            if(mover != null)
            {
                // 在服务器到达前客户端可能就已经移动到了
                // 服务端发来的路径的最后一个点,不是当前客户端要去的位置
                if ((m_approachPos - m_entity.GetPosition()).magnitude
                    <= mover.GetSpeed() / 100.0f * dt &&
                    mover.GetWayPoints().Length() > 0 &&
                     m_approachPos != mover.GetWayPoints().Last())
                {
                    // The threshold is one tick of travel: speed 500 and dt 0.02 give 0.1 units.
                    // The last-waypoint check stops resending once the returned position is the
                    // end of the path.
                    SendWayPos();
                }
            }

            // A Move mark on the entity ends the activity, but this tick still moves through
            // base.DoActivity.
            if (!m_entity.GetMarkMgr().IsNoMark(EMark.Move))
            {
                SetActivityStatus(EActivityStatus.Over);
            }

            return base.DoActivity(dt);
        }

        /// <summary>
        /// Lets callers suppress the stop request; FakeCtr sets it back to true.
        /// </summary>
        public void ToggleSendStopCmd(bool value)
        {
            m_sendStopCmd = value;
        }

        public override bool ActivityOver()
        {
            if (m_sendStopCmd)
            {
                // 发送停止移动
                CMapService.GetInstance().ReqStopMove(m_entity.GetPosition(), m_entity.GetDirection());
            }


            base.ActivityOver();

            CRole.GetInstance().PlayMoveSound(false);
            return true;
        }

        public override EActivityType GetActivityType()
        {
            return EActivityType.RoleMove;
        }

    }
}
