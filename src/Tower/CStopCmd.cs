/*
 * Command that may run whatever activity is current and, for CMover entities, stops movement at
 * the position and facing set through SetStopPos and SetForward. A value that was never set stays
 * as the field holds it, which is the zero vector on a new instance.
 */
using DataCenter;
using UnityEngine;

namespace Tower
{
    public class CStopCmd : CActivityCmd
    {
        private Vector3 m_stopPos;
        private Vector3 m_forward;

        /// <summary>
        /// 设置停止位置
        /// </summary>
        public void SetStopPos(Vector3 stopPos)
        {
            m_stopPos = stopPos;
        }

        /// <summary>
        /// 设置朝向
        /// </summary>
        public void SetForward(Vector3 forward)
        {
            m_forward = forward;
        }

        public override bool CanRunCmd(CActivity activity)
        {
            return true;
        }

        public override void RunCmd(CEntity entity)
        {
            CMover mover = entity as CMover;
            if (mover != null)
            {
                mover.StopMove(m_stopPos, m_forward);
            }
        }
    }
}
