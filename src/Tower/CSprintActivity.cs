/*
 * Slides a mover a set distance at a set speed, in a direction taken relative to its facing. It
 * uses the CSubActivity timer, setting m_time from distance divided by speed. On each tick it
 * moves only when the new position is walkable.
 */
using UnityEngine;

namespace Tower
{
    // 加速移动活动
    public class CSprintActivity : CSubActivity
    {
        private float m_speed;
        private Vector3 m_moveDir;
        private float m_disntance;
        private CMover m_mover;

        public CSprintActivity()
        {
        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            m_mover = m_entity as CMover;
            if (m_mover == null)
            {
                SetActivityStatus(EActivityStatus.Over);
                return;
            }
            StaticParam.CSprintActParam aParam = param as StaticParam.CSprintActParam;

            // 计算方向
            Vector3 forward = m_entity.GetDirection();

            forward.Normalize();

            // 朝当前方向的右侧进行移位
            Vector3 right = new Vector3(forward.z, forward.y, -forward.x);
            // right is forward turned a quarter turn about the vertical, so a facing of (0,0,1)
            // gives (1,0,0).
            right.Normalize();

            // dir.z scales the forward part and dir.x the sideways part, and their sum is
            // normalized below, so the size of dir does not change the distance travelled.
            forward *= aParam.dir.z;
            right *= aParam.dir.x;

            // 计算目标点
            Vector3 targetPos = m_entity.GetPosition() + forward + right;

            // 计算真正的目标方向
            m_moveDir = targetPos - m_entity.GetPosition();
            m_moveDir.Normalize();

            // 给与速度
            m_speed = aParam.speed;

            // 记录可以使用的距离
            m_disntance = aParam.distance;

            // 可以使用的时间
            m_time = m_disntance/m_speed;
        }

        public override bool DoActivity(float dt)
        {
            if (m_mover == null)
            {
                SetActivityStatus(EActivityStatus.Over);
                return true;
            }

            float p = dt;
            // The last step is clamped so the total travel matches the distance. With m_time 0.5,
            // m_passedTime 0.4 and dt 0.2, only 0.1 s of movement is applied.
            if (m_passedTime + dt > m_time)
            {
                p = m_time - m_passedTime;
            }

            Vector3 md = m_speed * p * m_moveDir;

            Vector3 pos = md + m_mover.GetPosition();

            // A blocked step is skipped, but the timer still advances.
            if (CMap.GetInstance().IsTileWalkAble(CMapSetting.FixWorldPos(pos), 1))
            {
                m_mover.SetPosition(pos);
            }

            return base.DoActivity(dt);
        }
    }
}
