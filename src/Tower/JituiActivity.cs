/*
 * Moves a mover in a straight line to an end position at a fixed speed, then waits out a duration
 * and an extra time before ending. All of these values come from one '+'-separated parameter
 * string. CJituiCmd stores that string and, when no activity is running, starts a cached
 * CJituiActivity with it as the single activity. The state goes from 1 to 2 to 3, and then the
 * status becomes Over.
 */
#pragma warning disable 1591

using UnityEngine;
using System;
using System.Globalization;

namespace Tower {
    internal class CJituiActivity : CActivity {
        /// <summary>
        /// Extra wait after m_fDuration, in seconds once FakeCtr has converted it. State 3 ends
        /// when both have passed.
        /// </summary>
        float m_fExtraTime = 0;
        string m_action = "Jitui";
        int m_effect = 0;
        float m_fTimePast = 0;
        Vector3 m_vEndPos = Vector3.zero;
        /// <summary>
        /// Total time from the start before state 2 moves on to 3. It counts from FakeCtr, not from
        /// arrival.
        /// </summary>
        float m_fDuration = 2;
        float m_fSpeed = 5;

        int m_nState = 1;//1移动 2撞击 3状态后等待时间

        public CJituiActivity() : base() {

        }

        /// <summary>
        /// Parses "x,y,z" with exactly three parts using invariant culture. The point is only
        /// written when all three parse, so a failure leaves it unchanged.
        /// </summary>
        static bool TryVector3Parse(string str, char splitChar, ref Vector3 point) {
            if (string.IsNullOrEmpty(str)) {
                return false;
            }
            string[] tokens = str.Split(splitChar);
            if (tokens == null) {
                return false;
            }
            if (tokens.Length != 3) {
                return false;
            }
            float x = 0, y = 0, z = 0;
            bool ret = float.TryParse(tokens[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
                float.TryParse(tokens[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y) &&
                float.TryParse(tokens[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z);
            if (!ret) {
                return false;
            }
            point.x = x;
            point.y = y;
            point.z = z;
            return true;
        }

        public override void FakeCtr(IParam param) {
            base.FakeCtr(param);
            StaticParam.JituiActivityParam _param = param as StaticParam.JituiActivityParam;
            string param_string = _param.parameter;
            // The expected tokens are: state, speed, duration in ms, extra time in ms, action,
            // effect id, and end position "x,y,z". An example is "1+5+500+200+Jitui+0+3,0,4".
            string[] tokens = param_string.Split('+');
            if (tokens == null) {
                return;
            }
            // With any token count other than seven, every field keeps its current value and the
            // millisecond conversion below is skipped.
            if (tokens.Length != 7) {
                return;
            }
            // Parsing stops at the first bad token. Earlier fields keep their parsed values, the
            // failing numeric field is set to zero by TryParse, and later fields keep their
            // previous values. The first token sets the starting state, so 2 or 3 skips the
            // movement.
            bool parse_ret = int.TryParse(tokens[0], out m_nState) &&
                float.TryParse(tokens[1], NumberStyles.Float, CultureInfo.InvariantCulture, out m_fSpeed) &&
                float.TryParse(tokens[2], NumberStyles.Float, CultureInfo.InvariantCulture, out m_fDuration) &&
                float.TryParse(tokens[3], NumberStyles.Float, CultureInfo.InvariantCulture, out m_fExtraTime) &&
                (m_action = tokens[4]) != string.Empty &&
                int.TryParse(tokens[5], out m_effect) &&
                TryVector3Parse(tokens[6], ',', ref m_vEndPos);
            if (!parse_ret) {
                Debuger.Wrn("参数有错误,将会使用默认参数");
            }
            m_fTimePast = 0;
            //将毫秒转化为秒
            m_fDuration *= (1f / 1000f);
            // For example, 500 ms becomes 0.5 s and 200 ms becomes 0.2 s.
            m_fExtraTime *= (1f / 1000f);
        }

        public override bool InitActivity() {
            m_entity.SetState(CEntity.EEntityState.Jitui, m_entity.TranslateAction(m_action), false);
            // The effect is only added for a positive id, at the entity's position and facing,
            // before the base InitActivity runs.
            if (m_effect > 0) {
                CAddViewEffectParam param = StaticParam.AddEffectParam;
                {
                    param.type = EViewEffectEType.Normal;
                    param.effectId = m_effect;
                    param.forward = m_entity.GetDirection();
                    param.hasPos = true;
                    param.pos = m_entity.GetPosition();
                }
                m_entity.GetEffectMgr().AddEffect(param);
            }
            return base.InitActivity();
        }

        public override bool DoActivity(float dt) {
            CMover mover = m_entity as CMover;
            if (mover != null) {
                if (m_nState == 1) {
                    // Speed is in units per second. For example, speed 5 and dt 0.02 move 0.1 per
                    // frame toward the end position.
                    Vector3 v = m_vEndPos - m_entity.GetPosition();
                    float d = v.magnitude;
                    float nMoveLen = m_fSpeed * dt;
                    v = v.normalized;
                    if (d > nMoveLen) {
                        Vector3 vNewPos = m_entity.GetPosition() + v * nMoveLen;
                        m_entity.SetPosition(vNewPos);
                    }
                    else {
                        // The last step covers exactly the remaining distance, so the entity lands
                        // on the end position.
                        Vector3 vNewPos = m_entity.GetPosition() + v * d;
                        m_entity.SetPosition(vNewPos);
                        m_nState = 2;
                    }
                }
                else if (m_nState == 2) {
                    // Time has been counting since FakeCtr, so a trip longer than the duration
                    // moves straight on to state 3.
                    if (m_fTimePast >= m_fDuration) {
                        m_nState = 3;
                    }
                }
                else {
                    // For example, with 0.5 + 0.2 and arrival at 0.7 s, the activity ends within
                    // about two frames of arriving.
                    if (m_fTimePast >= m_fDuration + m_fExtraTime) {
                        SetActivityStatus(EActivityStatus.Over);
                    }
                }
                // Time builds up in every state, including while moving.
                m_fTimePast += dt;
            }
            else {
                Debuger.Log("不是可移动的对象添加了击退行为");
                SetActivityStatus(EActivityStatus.Over);
            }
            return base.DoActivity(dt);
        }
    }

    internal class CJituiCmd : CActivityCmd {
        private string m_Paramter = string.Empty;

        public CJituiCmd() : base() {

        }

        public override bool CanRunCmd(CActivity activity) {
            // The command only runs when the entity has no current activity.
            return activity == null;
        }

        public override void RunCmd(CEntity entity) {
            // The shared StaticParam.jituiActivity object is filled just before it is handed to
            // the cached New.
            StaticParam.jituiActivity.entity = entity;
            StaticParam.jituiActivity.parameter = m_Paramter;
            entity.GetActivityMgr().ExcuteSingleActivity(CClassCacheManager.New<CJituiActivity>(StaticParam.jituiActivity));
        }

        public override void FakeCtr(IParam param) {
            base.FakeCtr(param);
            StaticParam.JituiActivityParam _param = param as StaticParam.JituiActivityParam;
            m_Paramter = _param.parameter;
        }
    }
}
