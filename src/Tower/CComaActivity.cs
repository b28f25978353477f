/*
 * Stuns an entity for a time read from a '+'-separated string. It sets the Coma state with the
 * given action and optionally attaches an effect for the duration. It counts the time down each
 * tick and removes the effect when the activity ends.
 */
using System.Globalization;

namespace Tower
{
    internal class CComaActivity : CActivity
    {
        private string m_action;
        private float m_comaTime;
        private int m_effect;
        private ulong m_effectInstanceID;

        public CComaActivity() { }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);

            // Fields are reset first, so a missing or malformed parameter leaves a zero duration,
            // which DoActivity ends on its first tick.
            m_comaTime = 0;
            m_action = string.Empty;
            m_effect = 0;
            m_effectInstanceID = 0;

            StaticParam.ComaActivityParam comaParam = param as StaticParam.ComaActivityParam;
            if (comaParam != null)
            {
                Init(comaParam.parameter);
            }
            else
            {
                Debuger.Err("眩晕行为中, FakeCtr 参数错误");
            }
        }

        private void Init(string marklist)
        {
            // 显示时间
            //动作
            //持续特效
            string[] p = marklist.Split('+');
            // The format is duration in ms + action name + effect id; "1500+a+7" gives 1.5 s,
            // action "a" and effect 7. Fewer than three parts marks the activity over at once, and
            // extra parts are ignored.
            if (p.Length < 3)
            {
                Debuger.Err("眩晕行为,参数解析失败,参数列表为空 ", marklist);
                SetActivityStatus(CActivity.EActivityStatus.Over);
                return;
            }

            // InvariantCulture makes the duration parse the same way under any system locale.
            m_comaTime = float.Parse(p[0], CultureInfo.InvariantCulture) / 1000.0f;
            m_action = p[1];
            m_effect = int.Parse(p[2]);
        }

        public override bool InitActivity()
        {
            m_entity.SetState(CEntity.EEntityState.Coma, m_entity.TranslateAction(m_action), false, 0f);
            // A zero or negative effect id means no effect is attached.
            if (m_effect > 0)
            {
                CAddViewEffectParam _addEffectParam = StaticParam.AddEffectParam;
                _addEffectParam.type = EViewEffectEType.Normal;
                _addEffectParam.effectId = m_effect;
                _addEffectParam.forward = m_entity.GetDirection();
                _addEffectParam.hasPos = false;

                m_effectInstanceID = m_entity.GetEffectMgr().AddEffect(_addEffectParam);
                // An instance id of 0 is treated as failure and also tells ActivityOver that there
                // is nothing to remove.
                if (m_effectInstanceID == 0)
                {
                    Debuger.Err("CComaActivity:InitActivity 创建昏迷特效失败, 特效ID: ", m_effect);
                }
            }

            return base.InitActivity();
        }

        public override bool DoActivity(float dt)
        {
            m_comaTime -= dt;
            if (m_comaTime <= 0.001f)
            {
                SetActivityStatus(CActivity.EActivityStatus.Over);
            }

            return base.DoActivity(dt);
        }

        public override bool ActivityOver()
        {
            // 删除特效
            if (m_effectInstanceID != 0)
            {
                m_entity.GetEffectMgr().RemoveEffect(m_effectInstanceID);
            }
            
            return base.ActivityOver();
        }
    }
}
