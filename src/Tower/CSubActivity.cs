/*
 * A timed activity that plays a named action in the entity's current state and ends once its
 * accumulated time reaches the duration from the param. Subclasses such as CSprintActivity extend
 * DoActivity and rely on m_time and m_passedTime. Each instance also owns an activity manager,
 * returned by GetSubActMgr.
 */
namespace Tower
{
    // 子活动
    public class CSubActivity : CActivity
    {
        // 活动需要持续的时间
        protected float m_time;

        // 活动已经执行的时间
        protected float m_passedTime;

        // 播放的动作名称
        protected string m_animation;

        // 非独立活动,需要绑定主活动
        protected CActivityManager m_actMgr = new CActivityManager();

        public CSubActivity()
        {

        }

        public override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            StaticParam.CSubActParam aParam = param as StaticParam.CSubActParam;
            m_animation = aParam.animation;
            m_time = aParam.time;
            m_passedTime = 0.0f;
        }

        public override bool InitActivity()
        {
            // The state stays the same; only the action changes.
            m_entity.SetState(m_entity.GetState(), m_entity.TranslateAction(m_animation));
            return base.InitActivity();
        }

        // 时间改变以后
        public virtual void ActivityTimeChanged()
        {
            // Re-applies the action with m_passedTime as the last argument, which InitActivity
            // leaves at its default.
            m_entity.SetState(m_entity.GetState(), m_entity.TranslateAction(m_animation), true, m_passedTime);
        }

        public override bool DoActivity(float dt)
        {
            m_passedTime += dt;
            // With a duration of 0.25 s and ticks of 0.1 s, the activity ends on the third tick.
            if (m_passedTime >= m_time)
            {
                SetActivityStatus(EActivityStatus.Over);
            }

            return base.DoActivity(dt);
        }

        public override bool ActivityOver()
        {
            return base.ActivityOver();
        }

        public CActivityManager GetSubActMgr()
        {
            return m_actMgr;
        }
    }
}
