/*
 * Timed jump built on the fly activity's planar movement. The mover travels toward a target
 * waypoint at a speed chosen so that the trip takes m_totalTime. Meanwhile its view height follows
 * a parabola in time: it starts at the current view height, is m_maxHei above it at the halfway
 * time, and ends at the target's height. DoubleJump restarts the arc once in mid-air with a new
 * waypoint list and the "TiaoYue1" animation. Two effects are attached at start, replaced by
 * DoubleJump, and removed in ActivityOver, which also clears the waypoints and plays a landing
 * effect.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

namespace Tower {
    /// <summary>
    /// 跳跃行为, 这里是角色的 TiaoYue 行为。路径规划一律用 m_mover 中的路径点
    /// </summary>
    public class JumpActivity : CFlyActivity {
        /// <summary>
        /// Seconds since the current jump began. DoubleJump resets it to zero.
        /// </summary>
        protected float m_movedTime;
        /// <summary>
        /// View height at the start of the current jump. The arc is measured from it.
        /// </summary>
        protected float m_fixY;
        /// <summary>
        /// Target view height minus m_fixY. The arc ends at this offset.
        /// </summary>
        protected float m_deltaY;
        protected bool m_doubled;
        /// <summary>
        /// Duration of each jump in seconds. It also fixes the speed, which is distance divided by
        /// this value.
        /// </summary>
        protected float m_totalTime = 1.0f;
        protected ulong m_effectIdL;
        protected ulong m_effectIdR;

        public JumpActivity() : base() {

        }

        public override void FakeCtr(IParam param) {
            // Skips the base FakeCtr, so no fly config lists are read. The entity, mover and
            // status are set here directly.
            StaticParam.CFlyCmdParam cmdParam = param as StaticParam.CFlyCmdParam;
            if (cmdParam != null) {
                m_time = cmdParam.time;
                m_idx = 0;
                m_entity = cmdParam.entity;
                m_mover = m_entity as CMover;
                SetActivityStatus(EActivityStatus.Initialize);
                if (m_mover == null) {
                    Debuger.Err("非移动者执行了飞行行为");
                    SetActivityStatus(EActivityStatus.Over);
                }
            }
        }

        public override bool InitActivity() {
            CPlayer p = m_entity as CPlayer;
            if (p != null && p.GetMountIsOn()) {       //如果是人物，要关闭坐骑特效
                ja = true;
                p.RideDown();
            }

            m_speed = m_mover.GetSpeed() / 100f;
            t_globalBean gb = ConfigBean.getBean<t_globalBean, int>(10210);
            if (gb != null) {
                m_speed = gb.t_int_param / 100.0f;
            }

            m_maxHei = 3.5f;
            gb = ConfigBean.getBean<t_globalBean, int>(10218);
            if (gb != null) {
                m_maxHei = gb.t_int_param / 100.0f;
            }

            // The default duration is 1 s, unless global config 16443 exists. Its value is in
            // milliseconds, so 800 becomes 0.8 s.
            m_totalTime = 1.0f;
            gb = ConfigBean.getBean<t_globalBean, int>(16443);
            if (gb != null) {
                m_totalTime = gb.t_int_param / 1000.0f;
            }

            m_begin = m_mover.GetPosition();
            // With more than one waypoint the jump aims at the second. Otherwise it aims at the
            // only one. At least one is required.
            if (m_mover.GetFlyWayPoints().Length() > 1) {
                m_target = m_mover.GetFlyWayPoints().GetWayPos()[1];
            }
            else {
                m_target = m_mover.GetFlyWayPoints().GetWayPos()[0];
            }

            string anim_name = m_mover.TranslateAction("TiaoYue");
            m_mover.SetState(CEntity.EEntityState.Jump, anim_name);
            m_movedTime = 0f;
            m_fixY = m_mover.GetViewPosition().y;
            m_deltaY = CMapSetting.GetRealViewPos(m_target).y - m_fixY;
            // The speed is picked so that the trip lasts m_totalTime. For example, a distance of 3
            // with 0.8 s gives 3.75 units/s.
            m_speed = Vector3.Distance(m_target, m_begin) / m_totalTime;
            m_doubled = false;
            CAddViewEffectParam e = StaticParam.AddEffectParam;
            e.type = EViewEffectEType.Normal;
            e.effectId = 10149;
            e.forward = Vector3.forward;
            e.hasPos = false;
            // Both effect ids are kept so that DoubleJump and ActivityOver can remove exactly
            // these two.
            m_effectIdL = m_entity.GetEffectMgr().AddEffect(e);
            e.effectId = 10150;
            m_effectIdR = m_entity.GetEffectMgr().AddEffect(e);
            SetActivityStatus(EActivityStatus.Doing);
            return true;
        }

        public bool Doubled {
            get {
                return m_doubled;
            }
        }

        public virtual void DoubleJump(List<Vector3> newWayList) {
            // Only one double jump is allowed per activity. Later calls are ignored.
            if (m_doubled) {
                return;
            }

            m_doubled = true;
            // The new jump starts from the current position and view height with a fresh timer, so
            // it lasts another full m_totalTime.
            m_begin = m_mover.GetPosition();
            m_mover.GetFlyWayPoints().Clear();
            m_mover.GetFlyWayPoints().Join(newWayList, m_begin);
            if (m_mover.GetFlyWayPoints().Length() > 1) {
                m_target = m_mover.GetFlyWayPoints().GetWayPos()[1];
            }
            else {
                m_target = m_mover.GetFlyWayPoints().GetWayPos()[0];
            }

            string anim_name = m_mover.TranslateAction("TiaoYue1");
            m_mover.SetState(CEntity.EEntityState.Jump, anim_name);
            m_movedTime = 0f;
            m_fixY = m_mover.GetViewPosition().y;
            m_deltaY = CMapSetting.GetRealViewPos(m_target).y - m_fixY;
            m_speed = Vector3.Distance(m_target, m_begin) / m_totalTime;
            // The first jump's effects are removed before an identical pair is added again.
            m_entity.GetEffectMgr().RemoveEffect(m_effectIdL);
            m_entity.GetEffectMgr().RemoveEffect(m_effectIdR);
            CAddViewEffectParam e = StaticParam.AddEffectParam;
            e.type = EViewEffectEType.Normal;
            e.effectId = 10149;
            e.forward = Vector3.forward;
            e.hasPos = false;
            m_effectIdL = m_entity.GetEffectMgr().AddEffect(e);
            e.effectId = 10150;
            m_effectIdR = m_entity.GetEffectMgr().AddEffect(e);
        }

        public override bool ActivityOver() {
            if (m_mover != null) {
                m_mover.GetFlyWayPoints().Clear();
            }

            // Effects from m_eftIds fade out over 0.3 s, while the two jump effects are removed at
            // once.
            for (int i = 0; i < m_eftIds.Count; i++) {
                m_entity.GetEffectMgr().DelayRemoveEffect(m_eftIds[i], 0.3f);
            }
            m_eftIds.Clear();
            m_entity.GetEffectMgr().RemoveEffect(m_effectIdL);
            m_entity.GetEffectMgr().RemoveEffect(m_effectIdR);
            m_entity.SetPosition(m_entity.GetPosition());
            CAddViewEffectParam e = StaticParam.AddEffectParam;
            e.type = EViewEffectEType.Normal;
            e.effectId = 10156;
            e.forward = m_entity.GetDirection();
            e.hasPos = true;
            e.pos = m_entity.GetPosition();
            Global.g_effectManager.AddEffect(e);
            return true;
        }

        protected override void _DoMove(float dt) {
            dt += m_time;
            m_movedTime += dt;
            // zeroOver is false, so running out of waypoints does not end the jump. Only the timer
            // below does. For example, m_totalTime 1 with dt 0.02 ends after about 50 frames.
            _PlaneMove(dt, false);
            m_time = 0f;
            _FixYPos();
            if (m_movedTime >= m_totalTime) {
                SetActivityStatus(EActivityStatus.Over);
            }
        }

        protected override void _FixYPos() {
            // With τ = t/T, y = (2Δ-4h)τ² + (4h-Δ)τ. This gives 0 at τ=0, h at τ=0.5 and Δ at τ=1.
            // For example, Δ=1 and h=2 give y=2 at the halfway time.
            float y = (2 * m_deltaY - 4 * m_maxHei) * m_movedTime * m_movedTime / (m_totalTime * m_totalTime) +
                (4 * m_maxHei - m_deltaY) * m_movedTime / m_totalTime;

            Vector3 pos = m_mover.GetPosition();
            pos.y += m_fixY + y;
            m_mover.SetViewPosition(pos);
            // The shadow is placed at ground level under the mover.
            pos.y = 0f;
            CViewEffect effect = m_mover.GetEffectMgr().GetEffect(m_mover.GetShadowId());
            if (effect != null) {
                effect.GetShowObj().SetPosition(CMapSetting.GetRealViewPos(pos), false);
            }
        }
    }
}
