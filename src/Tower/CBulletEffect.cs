/*
 * Moves a bullet effect from its start position toward a target entity each frame, re-reading the
 * target's position so it follows a moving target. FakeCtr fixes the flight time from the initial
 * distance and speed. Update then rescales the speed to keep that time, clamps the position at the
 * target, and asks the owning manager to remove the effect when it arrives.
 */
using System;
using UnityEngine;

namespace Tower
{
    /// <summary>
    /// 子弹特效
    /// </summary>
    public class CBulletEffect : CViewEffect
    {
        Vector3 m_startPos;
        Vector3 m_endPos;
        Vector3 m_nowPos;
        bool m_error = false;//是否标记为错误.
        int m_endEntityId;//目标ID
        float m_speed;//子弹移动速度
        float m_time;//飞行时间
        public CBulletEffect() 
        {
        }

        //构造函数
        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            m_error = false;
            CBulletEffectParam cparam = (CBulletEffectParam)param;
            m_startPos = cparam.pos;
            m_endEntityId = cparam.endEntityId;
            // The incoming speed is divided by 100, so a parameter of 500 gives 5 units per unit
            // of dt.
            m_speed = cparam.speed / 100.0f;
            m_nowPos = m_startPos;

            CEntity entity = CEntityManager.GetInstance().GetEntity(m_endEntityId);
            if (entity != null)
            {
                m_endPos = entity.GetPosition();
            }
            else
            {
                m_error = true;
            }
            // Example: a start and target 10 apart at speed 5 give an m_time of 2; a zero distance
            // gives 0, which Update treats as finished at once.
            m_time = Vector3.Distance(m_startPos, m_endPos) / m_speed;//直线飞行到目标位置,所用时间.
        }
        //每帧更新
        public override void Update(float dt)
        {

            if (m_time == 0.0f || m_error)
            {
                //目标取不到就结束
                Finish();
                return;
            }
            //重新获取目标位置
            CEntity entity = CEntityManager.GetInstance().GetEntity(m_endEntityId);
            if (entity != null)
            {
                m_endPos = entity.GetPosition();
            }
            // Speed is recomputed each frame from the start-to-target distance, so the flight
            // still takes about m_time after the target moves. Fractions are kept: 12.6
            // / 2 gives 6.3.
            m_speed = Vector3.Distance(m_startPos, m_endPos) / m_time;//根据飞行速度变向

            Vector3 velocity = m_dir.normalized * (m_speed * dt);
            m_nowPos = m_nowPos + velocity;
            //设置朝向
            Vector3 dir = Vector3.Normalize(m_endPos - m_nowPos);
            SetDirection(dir);
            //判断飞行是否已经结束
            if (Vector3.Distance(m_startPos, m_nowPos) > Vector3.Distance(m_startPos, m_endPos))
            {
                m_nowPos = m_endPos;
            }
            //判断终点是否到达
            if (Vector3.Distance(m_endPos, m_nowPos) < 0.01f)
            {
                SetPosition(m_endPos);
                m_ownerMgr.RemoveEffect(m_id);
            }
            else//终点未到
            {
                SetPosition(m_nowPos);
            }
            base.Update(dt);
        }
    }
}
