/*
 * Moves a mover along its fly waypoints leg by leg. Each leg is drawn as an arc whose speed, apex
 * height, animation and effects come from per-leg '+'-separated lists in a fly config entry, with
 * global config values as the fallback. FakeCtr reads the lists, InitActivity aims at the first
 * waypoint and reads the global speed and height, and each DoActivity does three things. It
 * advances the mover in the plane (_PlaneMove), starts the next leg's animation and effects when
 * the head waypoint changes, and lifts the view position onto the arc (_FixYPos). Mounted players
 * are dismounted at start and remounted at Stop. Effect ids are kept so that Stop and ActivityOver
 * can remove them. HitFlyActivity, which sets up a single timed arc on top of RoleJumpActivity, is
 * also declared here.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Globalization;
using Data.Beans;
using UnityEngine;

namespace Tower {
    /// <summary>
    /// 飞行行为
    /// </summary>
    public class CFlyActivity : CActivity {
        protected CMover m_mover;
        protected Vector3 m_begin;
        protected Vector3 m_target;
        /// <summary>
        /// Extra seconds from the command. They are added to the first frame's dt and then cleared.
        /// InitActivity plays the launch effect only when this is under 0.1.
        /// </summary>
        protected float m_time;
        /// <summary>
        /// Unit direction of the current planar step. It is updated whenever _PlaneMove moves on to
        /// the next waypoint.
        /// </summary>
        protected Vector3 m_directoin;
        protected float m_speed;
        protected bool m_onRide;
        /// <summary>
        /// Apex height of the current leg's arc, taken from m_heights or the global default.
        /// </summary>
        protected float m_maxHei;
        /// <summary>
        /// Set when this activity dismounted a player, so that Stop remounts them.
        /// </summary>
        protected bool ja = false;
        private int boardId = 0;
        /// <summary>
        /// Effects added on the entity's own effect manager. They are replaced for each leg,
        /// removed at once in Stop, and removed with a delay in ActivityOver.
        /// </summary>
        protected List<ulong> m_eftIds = new List<ulong>(); 

        /// <summary>
        /// Per-leg animation names, indexed by m_idx. This is null when the config field is empty,
        /// and then defaults apply.
        /// </summary>
        protected string[] m_animations;

        protected string[] m_eff;

        protected float[] m_speeds;

        protected float[] m_heights;

        /// <summary>
        /// Global fallback height, used when the config has no height list.
        /// </summary>
        protected float m_gMaxHei;

        protected float m_gSpeed;

        /// <summary>
        /// Leg index. It is -1 until the first waypoint is passed and then goes up by one for each
        /// waypoint shifted off, so config entry 0 applies to the leg that starts at the first
        /// waypoint.
        /// </summary>
        protected int m_idx;

        /// <summary>
        /// Per-leg ids for the player's sex. A zero entry, or an index past the end, adds nothing.
        /// </summary>
        private int[] m_glEfts; //special effect

        /// <summary>
        /// Sex-specific effects added on the global effect manager. They are released with a delay
        /// in ActivityOver.
        /// </summary>
        private List<ulong> m_eftGlIds = new List<ulong>(); 

        public CFlyActivity() { }

        public override void FakeCtr(IParam param) {
            base.FakeCtr(param);
            StaticParam.CFlyCmdParam cmdParam = param as StaticParam.CFlyCmdParam;
            if (cmdParam != null) {
                m_time = cmdParam.time;
                
                // Cleared first so that an empty config field leaves the list null, which makes
                // _PlayAnimation fall back to the global values.
                m_animations = null;

                m_eff = null;

                m_speeds = null;

                m_heights = null;

                t_flyBean fb = ConfigBean.getBean<t_flyBean, int>(cmdParam.templeteID);
                if (fb != null) {
                    if (!string.IsNullOrEmpty(fb.t_effect)) {
                        // Each '+' part is one leg. For example, "a+b+c" gives three legs.
                        m_eff = fb.t_effect.Split('+');
                    }

                    if (!string.IsNullOrEmpty(fb.t_animations)) {
                        m_animations = fb.t_animations.Split('+');
                    }

                    if (!string.IsNullOrEmpty(fb.t_speed)) {
                        string[] tmp = fb.t_speed.Split('+');
                        m_speeds = new float[tmp.Length];
                        for (int i = 0; i < tmp.Length; i++) {
                            // Config speeds are in hundredths and are parsed with invariant
                            // culture. For example, "150+200" gives 1.5 and 2.0 for legs 0 and 1.
                            m_speeds[i] = float.Parse(tmp[i], CultureInfo.InvariantCulture) / 100f;
                        }
                    }

                    if (!string.IsNullOrEmpty(fb.t_height)) {
                        string[] tmp = fb.t_height.Split('+');
                        m_heights = new float[tmp.Length];
                        for (int i = 0; i < tmp.Length; i++) {
                            m_heights[i] = float.Parse(tmp[i], CultureInfo.InvariantCulture) / 100f;
                        }
                    }
                    CPlayer p = m_entity as CPlayer;
                    // Only sex 1 uses the male list. Every other value, and any non-player, uses
                    // the female list.
                    if (p != null && p.GetSex() == 1) {
                        if (!string.IsNullOrEmpty(fb.t_special_effect_male)) {
                            string[] str = fb.t_special_effect_male.Split('+');
                            m_glEfts = new int[str.Length];
                            for (int i = 0; i < str.Length; i++) {
                                m_glEfts[i] = int.Parse(str[i]);
                            }
                        }
                        else {
                            // When the config has no list, an array kept from earlier is zeroed
                            // instead of replaced, so AddFlyaEffectbyFlyindex adds no sex-specific
                            // effect.
                            if (m_glEfts != null) {
                                for (int i = 0; i < m_glEfts.Length; i++) {
                                    m_glEfts[i] = 0;
                                }
                            }
                        }
                    }
                    else {
                        if (!string.IsNullOrEmpty(fb.t_special_effect_female)) {
                            string[] str = fb.t_special_effect_female.Split('+');
                            m_glEfts = new int[str.Length];
                            for (int i = 0; i < str.Length; i++) {
                                m_glEfts[i] = int.Parse(str[i]);
                            }
                        }
                        else {
                            if (m_glEfts != null) {
                                for (int i = 0; i < m_glEfts.Length; i++) {
                                    m_glEfts[i] = 0;
                                }
                            }
                        }
                    }
                }
                m_idx = 0;
                m_mover = m_entity as CMover;
                // A non-mover cannot follow fly waypoints, so the activity ends right away.
                if (m_mover == null) {
                    Debuger.Err("非移动者执行了飞行行为");
                    SetActivityStatus(EActivityStatus.Over);
                }
            }
        }

        public override bool InitActivity() {
            m_eftIds.Clear();
            CPlayer p = m_entity as CPlayer;
            if (p!= null && p.GetMountIsOn()) {       //如果是人物，要关闭坐骑特效
                ja = true;
                p.RideDown();
            }
            // -1 means no leg has started yet. The first waypoint passed moves this to 0 before
            // _PlayAnimation reads it.
            m_idx = -1;

            // The mover's speed divided by 100 is used unless global config 10210 exists, which
            // then takes over.
            m_gSpeed = m_mover.GetSpeed()/100f;
            t_globalBean gb = ConfigBean.getBean<t_globalBean, int>(10210);
            if (gb != null) {
                m_gSpeed = gb.t_int_param/100f;
            }

            // The default height is 3.5, unless global config 10218 exists, which is also divided
            // by 100. For example, 350 becomes 3.5.
            m_gMaxHei = 3.5f;
            gb = ConfigBean.getBean<t_globalBean, int>(10218);
            if (gb != null) {
                m_gMaxHei = gb.t_int_param/100f;
            }

            List<Vector3> wayPos = m_mover.GetFlyWayPoints().GetWayPos();
            // The first target is wayPos[0], reached straight from the current position. With no
            // waypoints the activity ends.
            if (wayPos.Count >= 1) {
                m_begin = m_mover.GetPosition();
                m_target = wayPos[0];
                m_directoin = (m_target - m_begin).normalized;
                m_entity.SetDirection(m_directoin, 0.1f);
                SetActivityStatus(EActivityStatus.Doing);
                if (m_time < 0.1f) {
                    //飞行特效统一特效
                    CAddViewEffectParam e = StaticParam.AddEffectParam;
                    e.type = EViewEffectEType.Normal;
                    e.effectId = 20021;
                    e.forward = m_entity.GetDirection();
                    e.hasPos = true;
                    e.pos = m_entity.GetPosition();
                    Global.g_effectManager.AddEffect(e);
                }
            }
            else {
                Debuger.Err("飞行路径不足两个");
                SetActivityStatus(EActivityStatus.Over);
            }
            // Returns true even when the status was just set to Over.
            return true;
        }

        public override void Start () {
            base.Start();

            CPlayer p = m_entity as CPlayer;
            // Repeats the dismount check from InitActivity. If either one dismounted the player,
            // ja stays set for Stop.
            if (p!= null && p.GetMountIsOn()) {       //如果是人物，要关闭坐骑特效
                ja = true;
                p.RideDown();
            }
        }

        public override void Stop () {
            base.Stop();
            CPlayer p = m_entity as CPlayer;
            if (p!= null&& ja) {       //自动恢复玩家的坐骑
                // The player is only remounted if this activity dismounted them and a mount id is
                // still set.
                if (p.GetMountId() != 0) {
                    p.RideOn();    
                }
            }

            // The shadow effect is refreshed and its position reset, undoing the ground offsets
            // _FixYPos gave it during flight.
            CViewEffect effect = m_mover.GetEffectMgr().GetEffect(m_mover.GetShadowId());
            if (effect != null) {
                effect.Refresh();
                effect.SetPosition(Vector3.zero);
            }

            for (int i = 0; i < m_eftIds.Count; i++) {
                m_entity.GetEffectMgr().RemoveEffect(m_eftIds[i]);
            }
            m_eftIds.Clear(); 
        }

        public override bool DoActivity(float dt) {
            _DoMove(dt);

            // postprocess
            return base.DoActivity (dt);
        }

        protected virtual void _DoMove(float dt) {
            // The command's extra time is added only once. For example, m_time 0.3 and dt 0.02
            // make the first frame move 0.32 s worth.
            dt += m_time;
            _PlaneMove(dt);
            m_time = 0f;

            Vector3 firstOne = m_mover.GetFlyWayPoints().First();
            // A new head waypoint means the old target was passed. The new leg runs from the old
            // target to the new head, and its animation, speed, height and launch effect are
            // applied.
            if (firstOne != m_target && m_mover.GetFlyWayPoints().Length() >= 1) {
                List<Vector3> wayPos = m_mover.GetFlyWayPoints().GetWayPos();
                m_begin = m_target;
                m_target = wayPos[0];
                _PlayAnimation();

                //飞行特效统一特效
                CAddViewEffectParam e = StaticParam.AddEffectParam;
                e.type = EViewEffectEType.Normal;
                e.effectId = 20021;
                e.forward = m_entity.GetDirection();
                e.hasPos = true;
                e.pos = m_entity.GetPosition();
                Global.g_effectManager.AddEffect(e);
            }

            // The arc height is worked out after the planar move, from how far the mover now is
            // from m_begin.
            _FixYPos();
        }

        protected virtual void _FixYPos() {
            // The height is a parabola in the distance s from the leg's start: y = -4h/L²·s² +
            // 4h/L·s. It is 0 at s=0 and s=L, with apex h at L/2. For example, L=4 and h=2 give
            // y=2 at s=2.
            float wayLen = Vector3.Distance(m_begin, m_target);
            float posToStartLen = Vector3.Distance(m_mover.GetPosition(), m_begin);
            float startPoint = 0;
            float maxHei = m_maxHei;
            Vector3 pos = m_mover.GetPosition();
            if (wayLen != 0f) {
                float deltaHei = 0f;
                if (CMapSetting.IsMap3D) {
                    Vector3 _begin = CMapSetting.GetRealViewPos(m_begin);
                    Vector3 _target = CMapSetting.GetRealViewPos(m_target);
                    startPoint = _begin.y;
                    deltaHei = _target.y - _begin.y;
                    if (deltaHei != 0) {
                        // The apex is raised to at least the climb, so a leg that climbs more than
                        // maxHei still has a reachable arc.
                        if (deltaHei > maxHei) {
                            maxHei = deltaHei;
                        }
                        // Widens the parabola so that it passes height deltaHei at the real leg
                        // length. Solving -4h/W²·L² + 4h/W·L = Δ for W gives this root. For
                        // example, L=4, h=2 and Δ=1 give W≈4.69, and y(4)≈1.
                        float w = 2f * wayLen / deltaHei * (maxHei - Mathf.Sqrt(maxHei * (maxHei - deltaHei)));
                        wayLen = w;
                    }
                }

                pos.y = -(4f * maxHei / (wayLen * wayLen)) * (posToStartLen * posToStartLen) + maxHei * 4f / wayLen * posToStartLen;
                if (wayLen == 0) {
                    pos.y = 0;
                }
                if (CMapSetting.IsMap3D) {
                    pos.y += startPoint;
                    Vector3 calPos = pos;
                    if (deltaHei > 0) {
                        calPos.y = startPoint;
                        calPos.y += posToStartLen / Vector3.Distance(m_begin, m_target) * deltaHei;
                    }
                    else if (calPos.y > startPoint) {
                        calPos.y = startPoint;
                    }
                    m_mover.SetViewPosition(calPos);
                }
            }

            CRole role = m_mover as CRole;
            if (role != null) {
                role.SetCenterViewPosition(role.GetViewPosition());
            }
            m_mover.SetViewPosition(pos);
            // The shadow stays on the ground under the mover: y is zeroed before it is converted
            // to view space.
            pos.y = 0f;
            CViewEffect effect = m_mover.GetEffectMgr().GetEffect(m_mover.GetShadowId());
            if (effect != null) {
                effect.GetShowObj().SetPosition(CMapSetting.GetRealViewPos(pos), false);
            }
        }

        private void _PlayAnimation() {
            // When a list is shorter than the current index, the previous leg's values stay. A
            // null list uses the defaults instead: "TiaoYue", effect 10150, and the global speed
            // and height.
            if (m_animations != null) {
                if ( m_animations.Length > m_idx) {
                    AddFlyaEffectbyFlyindex(m_idx);
                    m_mover.SetState(CEntity.EEntityState.Fly, m_animations[m_idx], false);
                }
            }
            else {
                AddFlyEffectByID(10150);
                m_mover.SetState(CEntity.EEntityState.Fly, "TiaoYue", false);
            }

            if (m_speeds != null) {
                if (m_speeds.Length > m_idx) {
                    m_speed = m_speeds[m_idx];
                }
            }
            else {
                m_speed = m_gSpeed;
            }

            if (m_heights != null) {
                if (m_heights.Length > m_idx) {
                    m_maxHei = m_heights[m_idx];
                }

            }
            else {
                m_maxHei = m_gMaxHei;
            }
        }

        private void AddFlyEffectByID(int effectId) {
            // The effects of the previous leg are removed first, so only one pair is attached at a
            // time.
            for (int i = 0; i < m_eftIds.Count; i++) {
                m_entity.GetEffectMgr().RemoveEffect(m_eftIds[i]);
            }
            m_eftIds.Clear();

            CAddViewEffectParam e = StaticParam.AddEffectParam;
            e.type = EViewEffectEType.Normal;
            // Every leg gets effect 10149 plus the given id. Both are attached to the entity with
            // no position.
            e.effectId = 10149;
            e.forward = Vector3.forward;
            e.hasPos = false;
            e.pos = Vector3.zero;
            m_eftIds.Add(m_entity.GetEffectMgr().AddEffect(e));

            e.effectId = effectId;
            m_eftIds.Add(m_entity.GetEffectMgr().AddEffect(e));
        }

        private void AddFlyaEffectbyFlyindex(int index) {
            if (m_eff == null) {
                // With no effect list, the default pair is used and no sex-specific effect is
                // added.
                AddFlyEffectByID(10150);
                return;
            }
            // An index past the end of the effect list keeps the previous pair, but a sex-specific
            // effect can still be added below.
            if (m_eff.Length > index) {
                AddFlyEffectByID(int.Parse(m_eff[index]));
            }
            if (m_glEfts != null && m_glEfts.Length > index && m_glEfts[index] > 0) {
                CAddViewEffectParam e = StaticParam.AddEffectParam;
                e.type = EViewEffectEType.Normal;
                e.effectId = m_glEfts[index];
                e.forward = m_entity.GetDirection();
                e.hasPos = true;
                e.pos = m_entity.GetPosition();
                // This effect is placed at the entity's current position on the global manager, so
                // it does not follow the mover.
                m_eftGlIds.Add(Global.g_effectManager.AddEffect(e));
            }
        }

        protected void _PlaneMove(float dt, bool zeroOver = true) {
            if (m_mover != null) {
                if (m_mover.GetFlyWayPoints().Length() == 0) {
                    // JumpActivity passes false here, so running out of waypoints does not end it.
                    // Only its timer does.
                    if (zeroOver) {
                        SetActivityStatus(EActivityStatus.Over);
                    }
                    return;
                }

                if (dt == 0.0f) {
                    return;
                }

                float stepLen = m_speed * dt;
                Vector3 firstOne = m_mover.GetFlyWayPoints().First();

                // Distance still left to the head waypoint. If this frame's step covers it, the
                // loop below passes one or more waypoints.
                float moved = Vector3.Distance(firstOne, m_mover.GetPosition());
                Vector3 step = m_directoin * stepLen;
                float moveDis = Vector3.Magnitude(step);
                // Overshoot is carried into the following legs. For example, with 0.3 left and a
                // step of 1.0, the head is shifted. If the next leg is 2 long, the mover ends 0.7
                // along it. If it is only 0.5 long, the loop goes on with 0.2 left.
                if (moveDis >= moved || moved < 0.0001f) {
                    while (true) {
                        m_idx ++;
                        Vector3 temp = m_mover.GetFlyWayPoints().Shift();
                        if (m_mover.GetFlyWayPoints().Length() == 0) {
                            // Past the last waypoint the mover snaps onto it, so it never
                            // overshoots the end of the path.
                            m_mover.SetPosition(firstOne);
                            if (zeroOver) {
                                SetActivityStatus(EActivityStatus.Over);
                            }
                            break;
                        }
                        Vector3 second = m_mover.GetFlyWayPoints().First();
                        Vector3 direction = second - firstOne;
                        m_directoin = Vector3.Normalize(direction);
                        m_mover.SetDirection(m_directoin, 0.1f);
                        moveDis -= moved;
                        float dist = Vector3.Distance(firstOne, second);
                        if (dist >= moveDis) {
                            Vector3 ps = m_directoin * moveDis;
                            m_mover.SetPosition(firstOne + ps);
                            break;
                        }
                        else {
                            firstOne = second;
                            moved = dist;
                        }
                    }
                }
                else {
                    // Normal case: the head is not reached this frame, so the mover takes the
                    // whole step along m_directoin.
                    m_mover.SetPosition(step + m_mover.GetPosition());
                }
            }
        }

        public override bool ActivityOver() {
            if (m_mover != null) {
                m_mover.GetFlyWayPoints().Clear();
            }
            // Effects fade out over 0.3 s instead of disappearing at once. Both lists are cleared
            // so that ids are not removed twice.
            for (int i = 0; i < m_eftIds.Count; i++) {
                m_entity.GetEffectMgr().DelayRemoveEffect(m_eftIds[i], 0.3f);
            }
            m_eftIds.Clear(); 
            for (int i = 0; i < m_eftGlIds.Count; i++) {
                Global.g_effectManager.DelayRemoveEffect(m_eftGlIds[i], 0.3f);
            }
            m_eftGlIds.Clear();
            CAddViewEffectParam e = StaticParam.AddEffectParam;
            e.type = EViewEffectEType.Normal;
            // Landing effect 10156 plays at the final position and facing.
            e.effectId = 10156;
            e.forward = m_entity.GetDirection();
            e.hasPos = true;
            e.pos = m_entity.GetPosition();
            Global.g_effectManager.AddEffect(e);
            m_entity.SetPosition(m_entity.GetPosition());
            return true;
        }
    }

    /// <summary>
    /// 击飞行为
    /// </summary>
    public class HitFlyActivity : RoleJumpActivity {
        public HitFlyActivity() : base() {

        }

        public override bool InitActivity() {
            CPlayer p = m_entity as CPlayer;
            if (p!= null && p.GetMountIsOn()) {       //如果是人物，要关闭坐骑特效
                ja = true;
                p.RideDown();
            }

            // The speed is the mover's speed divided by 100, or global config 10210 when present.
            // The same applies to the height with 10218 and a default of 3.5.
            m_speed = m_mover.GetSpeed()/100f;
            t_globalBean gb = ConfigBean.getBean<t_globalBean, int>(10210);
            if (gb != null) {
                m_speed = gb.t_int_param/100f;
            }

            m_maxHei = 3.5f;
            gb = ConfigBean.getBean<t_globalBean, int>(10218);
            if (gb != null) {
                m_maxHei = gb.t_int_param/100f;
            }

            m_begin = m_mover.GetPosition();
            if (m_mover.GetFlyWayPoints().Length() > 1) {
                // Needs at least one fly waypoint. With more than one, the arc aims at the second.
                m_target = m_mover.GetFlyWayPoints().GetWayPos()[1];                
            } else {
                m_target = m_mover.GetFlyWayPoints().GetWayPos()[0];
            }

            // The flight time follows from distance and speed. For example, a distance of 6 at
            // speed 3 gives 2 s.
            m_totalTime = Vector3.Distance(m_target, m_begin)/m_speed;
            m_movedTime = 0f;
            m_fixY = m_mover.GetViewPosition().y;
            // Height difference between the target's real view height and the current view height.
            // The inherited arc ends at this offset.
            m_deltaY = CMapSetting.GetRealViewPos(m_target).y - m_fixY;
            SetActivityStatus(EActivityStatus.Doing);

            return true;
        }

        public override bool ActivityOver() {
            return base.ActivityOver();

        }
    }
}
